/*
 * Offers country master data as ASMX web methods that SOAP clients and, through ScriptService,
 * browser script can call. Each method forwards its string arguments unchanged to the same-named
 * static method on Controller_MstItemCountry and returns that result as is; the class keeps no
 * state and checks no input. Typed get, save and delete calls sit beside two regions of
 * JSON-string methods, one for a data table and one for autocomplete.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;

using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstItemCountry
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstItemCountry : System.Web.Services.WebService
    {

        [WebMethod]
        public List<Mst_CountryView> GetAllCountry(string RequestID)
        {
            List<Mst_CountryView> All_CountryView = Controller_MstItemCountry.GetAllCountry(RequestID);
            return All_CountryView;
        }
        [WebMethod]
        public Mst_CountryView GetCountry(string country_id, string RequestID)
        {
            Mst_CountryView Get_CountryView = Controller_MstItemCountry.GetCountry(country_id, RequestID);
            return Get_CountryView;
        }
        /// <summary>
        /// Passes user_id along with country_id so the controller knows both the record and the
        /// acting user.
        /// </summary>
        [WebMethod]
        public string DeleteCountry(string country_id, string user_id, string RequestID)
        {
            return Controller_MstItemCountry.DeleteCountry(country_id, user_id, RequestID);
        }
        /// <summary>
        /// Forwards country_title, remark and code in declared order, with RequestID last; changing
        /// the order here without also changing the controller signature would store values in the
        /// wrong fields.
        /// </summary>
        [WebMethod]
        public string SaveCountry(string country_id, string user_id, string country_title,string remark,string code, string RequestID)
        {
            string save_result = Controller_MstItemCountry.SaveCountry(country_id, user_id, country_title,remark,code, RequestID);

            return save_result;
        }

        #region "Country JSon Data For DataTable"

        /// <summary>
        /// Takes RequestID first and searchText second, which is the opposite order from
        /// do_single_search below.
        /// </summary>
        [WebMethod]
        public string SearchAllCountryDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstItemCountry.SearchAllCountryDetailJSON(RequestID, searchText);
            return return_str;
        }
        #endregion

        #region "Country AutoComplete"

        /// <summary>
        /// Takes no search text, so any narrowing of the autocomplete list cannot come from the
        /// caller through this method.
        /// </summary>
        [WebMethod]
        public string GetAllCountryJSON(string RequestID)
        {
            var return_str = Controller_MstItemCountry.GetAllCountryJSON(RequestID);
            return return_str;
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstItemCountry.do_single_search(search_text, RequestID);
            return return_str;
        }

        #endregion

    }
}
