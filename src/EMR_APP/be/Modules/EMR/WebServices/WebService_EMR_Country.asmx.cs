/*
 * Publishes country master data to client script through typed list and single lookups, a save, a
 * delete, a text search, two JSON lists and a single search. Each method forwards its string
 * arguments and RequestID unchanged to Controller_EMR__Country and returns that result. The
 * service keeps no state, so calls are independent and can come in any order.
 */
namespace BRARETRO.Modules.EMR.WebServices
{
    using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;

    /// <summary>
    /// Only the first two methods return typed views, and the framework serializes those. The rest
    /// return strings, which arrive at a script caller as a JSON string value that the client
    /// parses itself.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Country : System.Web.Services.WebService
    {
        #region get_full_data_from_sp
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.EMR_CountryView> GetAllCountry(String RequestID)
        {
            return Controller_EMR__Country.GetAllCountry(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_CountryView GetCountry(String country_id, String RequestID)
        {
            return Controller_EMR__Country.GetCountry(country_id, RequestID);
        }
        #endregion

        #region delete_country { date:2025-09-07 }
        [WebMethod]
        public String DeleteCountry(String country_id, string user_id, String RequestID)
        {
            return Controller_EMR__Country.DeleteCountry(country_id, user_id, RequestID);
        }
        #endregion

        #region save_data { date:2025-09-07 }
        /// <summary>
        /// One save method takes whatever country_id the caller sends, so this layer does not
        /// choose between insert and update. code and country_title reach the controller unchecked.
        /// </summary>
        [WebMethod]
        public String SaveCountry(string country_id, string user_id, string country_title, string remark, string code, String RequestID)
        {
            return Controller_EMR__Country.SaveCountry(country_id, user_id, country_title, remark, code, RequestID);
        }
        #endregion

        #region search_data { date:2025-09-07 }
        [WebMethod]
        public String SearchAllCountryDetailJSON(String RequestID, String searchText)
        {
            return Controller_EMR__Country.SearchAllCountryDetailJSON(RequestID, searchText);
        }
        #endregion

        #region get_jsonFull
        [WebMethod]
        public String GetAllCountryJSON(String RequestID)
        {
            return Controller_EMR__Country.GetAllCountryJSON(RequestID);
        }

        /// <summary>
        /// Only RequestID is forwarded, so this service adds no user details of its own. Any
        /// narrowing by access happens beyond this call.
        /// </summary>
        [WebMethod]
        public String GetAllCountryJSONByUserAccess(String RequestID)
        {
            return Controller_EMR__Country.GetAllCountryJSONByUserAccess(RequestID);
        }
        #endregion

        #region do_msNote_single_search
        [WebMethod]
        public String do_single_search(String search_text, String RequestID)
        {
            return Controller_EMR__Country.do_single_search(search_text, RequestID);
        }
        #endregion
        
    }
}
