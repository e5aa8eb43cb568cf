/*
 * Exposes speciality records as an ASMX service that SOAP clients and client script can both call.
 * Each web method passes its string arguments, unchanged and in the same order, to the static
 * method of the same name on Controller_EMR_Speciality and returns that method's result as is. The
 * class has no fields, so nothing is kept between requests and the calls can come in any order.
 * RequestID is forwarded on every call.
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
    /// Summary description for WebService_EMR_Speciality
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Speciality : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a typed list, so the web service framework serializes the view objects itself.
        /// The string-returning methods below hand back whatever text the controller builds, and
        /// the caller must parse any structure inside it.
        /// </summary>
        [WebMethod]
        public List<EMR_SpecialityView> GetAllSpeciality(string RequestID)
        {
            return Controller_EMR_Speciality.GetAllSpeciality(RequestID);

        }

        [WebMethod]
        public EMR_SpecialityView GetSpeciality(string special_id, string RequestID)
        {
            return Controller_EMR_Speciality.GetSpeciality(special_id, RequestID);

        }

        /// <summary>
        /// All thirteen values arrive as text and none is parsed here, including seq, status and
        /// the limit fields. RequestID sits before isLeaveLimit, fromLimit and toLimit in both this
        /// signature and the forwarded call. If one side is reordered without the other, values
        /// shift silently into the wrong parameters, because every parameter has the same type and
        /// the compiler cannot catch it.
        /// </summary>
        [WebMethod]
        public string SaveSpeciality(string special_id, string user_id, string special_group_id, string speciality_code_no, string status, string seq, string desc, string special_title, string speciality_title_mm, string RequestID, string isLeaveLimit, string fromLimit, string toLimit)
        {
            return Controller_EMR_Speciality.SaveSpeciality(special_id, user_id, special_group_id, speciality_code_no, status, seq, desc, special_title, speciality_title_mm, RequestID, isLeaveLimit, fromLimit, toLimit);

        }

        [WebMethod]
        public string DeleteSpeciality(string special_id, string user_id, string RequestID)
        {
            return Controller_EMR_Speciality.DeleteSpeciality(special_id, user_id, RequestID);

        }

        /// <summary>
        /// Takes RequestID first and searchText second. do_single_search below uses the opposite
        /// order, so callers must match each method's own parameter names.
        /// </summary>
        [WebMethod]
        public string SearchAllSpecialityDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_Speciality.SearchAllSpecialityDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string SearchSpecialityDetailJSONForSchedule(string RequestID, string searchText)
        {
            return Controller_EMR_Speciality.SearchSpecialityDetailJSONForSchedule(RequestID, searchText);
        }

        [WebMethod]
        public string GetAllSpecialityJSON(string RequestID)
        {
            return Controller_EMR_Speciality.GetAllSpecialityJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Speciality.do_single_search(search_text, RequestID);
        }
    }
}
