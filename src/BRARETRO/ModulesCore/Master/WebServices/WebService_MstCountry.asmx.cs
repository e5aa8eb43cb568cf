/*
 * Exposes country master data as ASMX operations that SOAP clients can call, and, because of
 * ScriptService, browser script posting JSON as well. Each method passes its string arguments
 * unchanged to the matching static method of Controller_MstCountry and returns that result, so
 * querying, saving and searching all happen there. The class keeps no fields and no state between
 * calls.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text.Json;

using Newtonsoft.Json;

using RestSharp;

using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.Master.Controllers;

namespace BRARETRO.Modules.Master.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstCountry
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstCountry : System.Web.Services.WebService
    {
        /// <summary>
        /// The returned list is serialized by the service framework: XML for SOAP callers, JSON for
        /// script callers.
        /// </summary>
        [WebMethod]
        public List<Mst_CountryView> GetAllCountry(string RequestID)
        {
            return Controller_MstCountry.GetAllCountry(RequestID);
        }

        [WebMethod]
        public Mst_CountryView GetCountry(string Country_id, string RequestID)
        {
            return Controller_MstCountry.GetCountry(Country_id,RequestID);
        }

        [WebMethod]
        public string DeleteCountry(string Country_id, string user_id, string RequestID)
        {
            return Controller_MstCountry.DeleteCountry(Country_id, user_id, RequestID);
        }

        /// <summary>
        /// All six arguments are strings and are not parsed here, so their order must match the
        /// controller's parameters. A swapped pair would still compile.
        /// </summary>
        [WebMethod]
        public string SaveCountry(string Country_id, string user_id , string Country_code, string Country_name, string description,string RequestID)
        {
            return Controller_MstCountry.SaveCountry(Country_id, user_id, Country_code, Country_name, description, RequestID);
        }


        /// <summary>
        /// The controller returns text that is already serialized. A script caller therefore
        /// receives it as one JSON string value that must be parsed again.
        /// </summary>
        [WebMethod]
        public string GetAllCountryJSON(string RequestID)
        {
            return Controller_MstCountry.GetAllCountryJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCountry.do_single_search(search_text, RequestID);
        }
    }
}
