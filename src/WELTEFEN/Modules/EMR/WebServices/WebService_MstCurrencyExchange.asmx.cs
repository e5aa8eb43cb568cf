/*
 * Exposes currency exchange records as ASMX web methods that SOAP clients can call and, through
 * the ScriptService attribute, browser script can call as JSON. Every method is a one-line
 * pass-through: it hands its string arguments, RequestID included, unchanged to the same-named
 * static method on Controller_Mst_CurrencyExchange and returns that result as is. The class keeps
 * no state, so calls can arrive in any order, and all lookup, saving, deletion and JSON building
 * happen in the controller.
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
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_Mst_CurrencyExchange : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns typed view objects, which the ASMX serializer writes out as XML for SOAP callers
        /// or as JSON for script callers; the string-returning methods further down instead pass
        /// back text the controller has already built.
        /// </summary>
        [WebMethod]
        public List<Mst_CurrencyExchangeView> GetAllCurrencyExchange( string RequestID)
        {
            List<Mst_CurrencyExchangeView> All_CurrencyView = Controller_Mst_CurrencyExchange.GetAllCurrencyExchange( RequestID);
            return All_CurrencyView;
        }
        [WebMethod]
        public Mst_CurrencyExchangeView GetCurrency(string currency_id, string RequestID)
        {
            Mst_CurrencyExchangeView Get_CurrencyView = Controller_Mst_CurrencyExchange.GetCurrency(currency_id, RequestID);
            return Get_CurrencyView;
        }
        /// <summary>
        /// Takes no user_id, unlike the delete methods of the country, doctor, item group, location
        /// and supplier services, so only currency_id and RequestID reach the controller.
        /// </summary>
        [WebMethod]
        public string DeleteCurrency(string currency_id, string RequestID)
        {
            return Controller_Mst_CurrencyExchange.DeleteCurrency(currency_id, RequestID);
        }
        /// <summary>
        /// currency_rate arrives as a string and is forwarded without parsing, so any numeric
        /// conversion or rejection of bad input is left to the controller.
        /// </summary>
        [WebMethod]
        public string SaveCurrency(string currency_id, string currency_code, string currency_name ,string currency_rate, string RequestID)
        {
            string save_result = Controller_Mst_CurrencyExchange.SaveCurrency(currency_id,currency_code,currency_name, currency_rate, RequestID);
            return save_result;
        }

        [WebMethod]
        public string GetAllCurrencyDataJSON(string RequestID)
        {
            var return_str = Controller_Mst_CurrencyExchange.GetAllCurrencyDataJSON(RequestID);
            return return_str;
        }
        #region "CurrencyExchange JSon Data For DataTable"

        [WebMethod]
        public string SearchAllCurrencyDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_Mst_CurrencyExchange.SearchAllCurrencyDetailJSON(RequestID, searchText);
            return return_str;
        }

        /// <summary>
        /// Takes search_text before RequestID, the reverse of SearchAllCurrencyDetailJSON, and
        /// forwards both in the order received; callers that bind by parameter name are unaffected.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_Mst_CurrencyExchange.do_single_search(search_text, RequestID);
            return return_str;
        }
        #endregion

        #region "GetAllCurrencyExchangeJSON JSon Data"
        [WebMethod]
        public string GetAllCurrencyExchangeJSON(string RequestID)
        {
            var return_str = Controller_Mst_CurrencyExchange.GetAllCurrencyExchangeJSON(RequestID);
            return return_str;
        }
        #endregion
    }
}
