/*
 * Exposes location master data as ASMX web methods that SOAP clients and, through ScriptService,
 * browser script can call. Each method forwards its string arguments to the same-named static
 * method on Controller_MstLocation and returns that result unchanged; no state is kept and no
 * value is parsed here. Besides typed get, save and delete calls, the class offers many
 * JSON-string search variants for warehouses, stock, patients, schedules and wards, each mapped to
 * a separate controller method. In SaveLocation the argument order differs between the web method
 * and the controller call, so it needs care when edited.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_mstLocation
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstLocation : System.Web.Services.WebService
    {

        /// <summary>
        /// LocationType is passed first and RequestID second, so the controller can narrow the
        /// typed list by type.
        /// </summary>
        [WebMethod]
        public List<Mst_LocationView> GetAllLocation(string LocationType, string RequestID)
        {

            List<Mst_LocationView> All_LocationView = Controller_MstLocation.GetAllLocation(LocationType, RequestID);
            return All_LocationView;
        }
        [WebMethod]
        public Mst_LocationView GetLocation(string locationid, string RequestID)
        {
            Mst_LocationView Get_LocationView = Controller_MstLocation.GetLocation(locationid, RequestID);
            return Get_LocationView;
        }
        [WebMethod]
        public string DeleteLocation(string locationid, string user_id, string RequestID)
        {
            return Controller_MstLocation.DeleteLocation(locationid, user_id, RequestID);
        }
        /// <summary>
        /// This method and the two after it take the same RequestID and searchText pair but call
        /// three different controller methods, so each can return a different subset.
        /// </summary>
        [WebMethod]
        public string SearchPatientLocationDetailJSONByWarehouse(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchPatientLocationDetailJSONByWarehouse(RequestID, searchText);
            return return_str;
        }
        [WebMethod]
        public string SearchPatientLocationDetailJSONByWarehouseinlySalaeStore(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchPatientLocationDetailJSONByWarehouseinlySalaeStore(RequestID, searchText);
            return return_str;
        }
        [WebMethod]
        public string SearchInvoicePatientLocationDetailJSONByWarehouseinlySalaeStore(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchInvoicePatientLocationDetailJSONByWarehouseinlySalaeStore(RequestID, searchText);
            return return_str;
        }
        /// <summary>
        /// location_name is the last business parameter of this web method but is passed third to
        /// the controller, right after location_code; the other arguments keep their declared
        /// order. Script and SOAP callers bind by parameter name, so only this forwarding line has
        /// to match the controller's positional order.
        /// </summary>
        [WebMethod]
        public string SaveLocation(string locationid, string location_code,  string locationtype, string locationgroup, string desc, string township_id , string township_name, string status, string istransfer, string location_name, string user_id, string RequestID)
        {
            string save_result = Controller_MstLocation.SaveLocation(locationid, location_code,location_name, locationtype, locationgroup, desc,township_id , township_name, status, istransfer, user_id, RequestID);
            return save_result;
        }

        /// <summary>
        /// station_id is forwarded as the controller's first argument, followed by the new
        /// township_id and township_name.
        /// </summary>
        [WebMethod]
        public string UpdateMovedTownshipForLocation(string station_id, string township_id, string township_name, string RequestID)
        {
            var return_str = Controller_MstLocation.UpdateMovedTownshipForLocation(station_id, township_id, township_name, RequestID);
            return return_str;
        }

        [WebMethod]
        public string GetAllLocationDataJSON(string RequestID)
        {
            var return_str = Controller_MstLocation.GetAllLocationDataJSON(RequestID);
            return return_str;
        }

        /// <summary>
        /// Same lookup as GetAllLocationJSONByUserAccess below, except that it also forwards a
        /// station_id.
        /// </summary>
        [WebMethod]
        public string GetAllLocationJSONByUserAccesswithstationid(string RequestID, string station_id)
        {
            var return_str = Controller_MstLocation.GetAllLocationJSONByUserAccesswithstationid(RequestID, station_id);
            return return_str;
        }
        [WebMethod]
        public string GetAllLocationJSONByUserAccess(string RequestID)
        {
            var return_str = Controller_MstLocation.GetAllLocationJSONByUserAccess(RequestID);
            return return_str;
        }

        /// <summary>
        /// The filter strings are forwarded as from_date, to_date, search_date, search_period,
        /// search_all, the same order the item group service uses.
        /// </summary>
        [WebMethod]
        public string GetAllLocationJSON(string RequestID, string from_date, string to_date, string search_date, string search_period, string search_all)
        {
            var return_str = Controller_MstLocation.GetAllLocationJSON(RequestID, from_date, to_date, search_date, search_period, search_all);
            return return_str;
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstLocation.do_single_search(search_text, RequestID);
            return return_str;
        }
        /// <summary>
        /// The only search here with a third argument, location_type, which is passed last.
        /// </summary>
        [WebMethod]
        public string SearchAllLocationDetailJSON(string RequestID, string searchText, string location_type)
        {
            var return_str = Controller_MstLocation.SearchAllLocationDetailJSON(RequestID, searchText, location_type);
            return return_str;
        }
        #region "Stock Issue from Location"

        /// <summary>
        /// Inside the stock issue region; SearchStockLocationDetailJSON just below takes the same
        /// arguments but calls a different controller method.
        /// </summary>
        [WebMethod]
        public string SearchStockFromLocationDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchStockFromLocationDetailJSON(RequestID, searchText);
            return return_str;
        }
        #endregion

        [WebMethod]
        public string SearchStockLocationDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchStockLocationDetailJSON(RequestID, searchText);
            return return_str;
        }

        [WebMethod]
        public string SearchPatientLocationDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchPatientLocationDetailJSON(RequestID, searchText);
            return return_str;
        }

        /// <summary>
        /// Schedule-specific variant; it shares its argument pair with the other search methods but
        /// calls its own controller method.
        /// </summary>
        [WebMethod]
        public string SearchLocationDetailJSONForSchedule(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.SearchLocationDetailJSONForSchedule(RequestID, searchText);
            return return_str;
        }

        [WebMethod]
        public string GetAllLocation_WardJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.GetAllLocation_WardJSON(RequestID, searchText);
            return return_str;
        }

        /// <summary>
        /// Takes the same arguments as GetAllLocation_WardJSON but calls a separate SHA6 variant on
        /// the controller.
        /// </summary>
        [WebMethod]
        public string GetAllLocation_WardJSONForSHA6(string RequestID, string searchText)
        {
            var return_str = Controller_MstLocation.GetAllLocation_WardJSONForSHA6(RequestID, searchText);
            return return_str;
        }
    }
}
