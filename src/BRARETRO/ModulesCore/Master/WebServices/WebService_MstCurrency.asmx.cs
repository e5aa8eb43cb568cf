/*
 * Exposes currency master data as ASMX operations callable over SOAP and, through ScriptService,
 * from browser script using JSON. Each method forwards its arguments unchanged to the same-named
 * static method of Controller_MstCurrency and returns that result. This class converts, validates
 * and stores nothing itself. Method and parameter names form the contract clients call, so
 * renaming either breaks existing callers.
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
    /// Summary description for WebService_MstCurrency
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstCurrency : System.Web.Services.WebService
    {
        /// <summary>
        /// The Mst_CurrencyView list is serialized by the service framework into the caller's
        /// format.
        /// </summary>
        [WebMethod]
        public List<Mst_CurrencyView> GetAllCurrency(string RequestID)
        {
            return Controller_MstCurrency.GetAllCurrency(RequestID);
        }

        [WebMethod]
        public Mst_CurrencyView GetCurrency(string Currency_id, string RequestID)
        {
            return Controller_MstCurrency.GetCurrency(Currency_id,RequestID);
        }

        [WebMethod]
        public string DeleteCurrency(string Currency_id, string user_id, string RequestID)
        {
            return Controller_MstCurrency.DeleteCurrency(Currency_id, user_id, RequestID);
        }

        /// <summary>
        /// Currency_sign sits between Currency_name and description. Because every argument is a
        /// string, the compiler cannot catch a reordering against the controller signature.
        /// </summary>
        [WebMethod]
        public string SaveCurrency(string Currency_id, string user_id , string Currency_code, string Currency_name,string Currency_sign, string description,string RequestID)
        {
            return Controller_MstCurrency.SaveCurrency(Currency_id, user_id, Currency_code, Currency_name, Currency_sign,description, RequestID);
        }


        /// <summary>
        /// The controller returns the value as a string, so script callers get JSON text inside the
        /// response and must parse it a second time.
        /// </summary>
        [WebMethod]
        public string GetAllCurrencyJSON(string RequestID)
        {
            return Controller_MstCurrency.GetAllCurrencyJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCurrency.do_single_search(search_text, RequestID);
        }
    }
}
