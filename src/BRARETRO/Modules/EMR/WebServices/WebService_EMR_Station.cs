/*
 * Exposes station (clinic) data as an ASMX service for SOAP and script callers, with one thin web
 * method per Controller_EMR_Station operation. Each method forwards its string arguments unchanged
 * and in order, and returns the controller's result without touching it. The class has no fields,
 * so requests share nothing here. Most lookups return a string the controller produces.
 * GetAllStation and GetStation return view objects that the framework serializes itself.
 */
using RestSharp;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Station
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Station : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_StationView> GetAllStation(string RequestID)
        {

            return Controller_EMR_Station.GetAllStation(RequestID);
        }

        /// <summary>
        /// Takes only RequestID. No date range or station filter is passed, so whatever the count
        /// covers is decided entirely by the controller.
        /// </summary>
        [WebMethod]
        public string DashBoardClinicCount(string RequestID)
        {
            return Controller_EMR_Station.DashBoardClinicCount(RequestID);
        }

        /// <summary>
        /// Two lookups take the same station_id and RequestID: this one returns a serialized
        /// EMR_StationView, and GetStationJsonData below returns the controller's string instead.
        /// </summary>
        [WebMethod]
        public EMR_StationView GetStation(string station_id, string RequestID)
        {
            return Controller_EMR_Station.GetStation(station_id, RequestID);
        }

        [WebMethod]
        public string GetStationJsonData(string station_id, string RequestID)
        {
            return Controller_EMR_Station.GetStationJsonData(station_id, RequestID);
        }

        [WebMethod]
        public string DeleteStation(string station_id, string user_id, string RequestID)
        {
            return Controller_EMR_Station.DeleteStation(station_id, user_id, RequestID);
        }

        /// <summary>
        /// Fourteen text arguments go through in this exact order, with RequestID last. Codes, ids,
        /// flags and enroll_count are not converted here. Since all the parameters are strings,
        /// swapping two of them in the forwarded call would still compile and would store values in
        /// the wrong fields.
        /// </summary>
        [WebMethod]
        public string SaveStation(string station_id, string user_id, string station_code, string station_title, string remark, string address, string country_id, string township_id, string can_print_leave_letter, string clinic_type, string status, string payment_method, string enroll_count, string RequestID)

        {
            return Controller_EMR_Station.SaveStation(station_id, user_id, station_code, station_title, remark, address, country_id, township_id, can_print_leave_letter, clinic_type, status, payment_method, enroll_count, RequestID);
        }

        [WebMethod]
        public string GetAllStationsforOuterService(string RequestID, string searchText)
        {
            return Controller_EMR_Station.GetAllStationsforOuterService(RequestID, searchText);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON(RequestID, searchText);
        }

        /// <summary>
        /// Receives RequestID and searchText only. No user id is passed in, so the method depends
        /// on the controller to decide which user applies.
        /// </summary>
        [WebMethod]
        public string GetStationForUser(string RequestID, string searchText)
        {
            return Controller_EMR_Station.GetStationForUser(RequestID, searchText);
        }

        /// <summary>
        /// This and the _Capitation, _FFS, _MMU, _SAH9N6, _Lab and _Indent methods below share the
        /// (RequestID, searchText) signature. Each one routes to its own controller method, so
        /// adding another variant needs both a new web method and a matching controller method.
        /// </summary>
        [WebMethod]
        public string SearchAllStationCapAndFFSOnlyDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationCapAndFFSOnlyDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string GetAllStationJSON(string RequestID)
        {
            return Controller_EMR_Station.GetAllStationJSON(RequestID);
        }

        /// <summary>
        /// The search value is named Search here and searchText elsewhere. For script callers the
        /// JSON property name has to match the parameter name exactly.
        /// </summary>
        [WebMethod]
        public string GetAllStationJSONBySearch(string RequestID, string Search)
        {
            return Controller_EMR_Station.GetAllStationJSONBySearch(RequestID, Search);
        }

        /// <summary>
        /// The second argument is a township id rather than search text, so this filter works on
        /// location, not free text.
        /// </summary>
        [WebMethod]
        public string GetAllStationJSONByUserAccess(string RequestID, string township_id)
        {
            return Controller_EMR_Station.GetAllStationJSONByUserAccess(RequestID, township_id);
        }

        /// <summary>
        /// Takes search_text before RequestID, the reverse of the search methods above.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Station.do_single_search(search_text, RequestID);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON_Capitation(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_Capitation(RequestID, searchText);
        }
        [WebMethod]
        public string GetStationsDetailJSON_Capitation(string RequestID, string searchText)
        {
            return Controller_EMR_Station.GetStationsDetailJSON_Capitation(RequestID, searchText);
        }
        [WebMethod]
        public string SearchAllStationDetailJSON_FFS(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_FFS(RequestID, searchText);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON_MMU(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_MMU(RequestID, searchText);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON_SAH9N6(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_SAH9N6(RequestID, searchText);
        }

        /// <summary>
        /// GetReferralHospitalJson and GetAllHospitalJson below also take (RequestID, searchText)
        /// and each route to the controller method of the same name.
        /// </summary>
        [WebMethod]
        public string GetReferralHospitalJson(string RequestID, string searchText)
        {
            return Controller_EMR_Station.GetReferralHospitalJson(RequestID, searchText);
        }
        [WebMethod]
        public string GetAllHospitalJson(string RequestID, string searchText)
        {
            return Controller_EMR_Station.GetAllHospitalJson(RequestID, searchText);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON_Lab(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_Lab(RequestID, searchText);
        }

        [WebMethod]
        public string SearchAllStationDetailJSON_Indent(string RequestID, string searchText)
        {
            return Controller_EMR_Station.SearchAllStationDetailJSON_Indent(RequestID, searchText);
        }
    }
}
