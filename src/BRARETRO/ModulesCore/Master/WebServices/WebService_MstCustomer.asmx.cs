/*
 * Exposes customer master data as ASMX operations for SOAP clients and for browser script through
 * ScriptService. Every method passes its string arguments straight to the static method of
 * Controller_MstCustomer with the same name and returns its result. Lookup, save, delete and
 * search logic all live in the controller, and this class holds no state between calls.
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
    /// Summary description for WebService_MstCustomer
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstCustomer : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_CustomerView> GetAllCustomer(string RequestID)
        {
            return Controller_MstCustomer.GetAllCustomer(RequestID);
        }

        [WebMethod]
        public Mst_CustomerView GetCustomer(string Customer_id, string RequestID)
        {
            return Controller_MstCustomer.GetCustomer(Customer_id,RequestID);
        }

        [WebMethod]
        public string DeleteCustomer(string Customer_id, string user_id, string RequestID)
        {
            return Controller_MstCustomer.DeleteCustomer(Customer_id, user_id, RequestID);
        }

        /// <summary>
        /// Eleven string fields plus RequestID arrive unparsed. Township_id, phone, email and
        /// address are checked, if at all, only in the controller. Script callers send these
        /// parameter names as JSON keys, so renaming a parameter breaks those callers. The
        /// positional order in the forwarding call must match the controller, because all arguments
        /// share one type.
        /// </summary>
        [WebMethod]
        public string SaveCustomer(string Customer_id, string user_id , 
                                    string customer_code, string Customer_name, string Customer_eng, 
                                    string Township_id, string phone, 
                                    string description, string note,string email, string address,
                                    string RequestID)
        {
            return Controller_MstCustomer.SaveCustomer(Customer_id, user_id, customer_code, 
                                    Customer_name, Customer_eng, 
                                    Township_id,phone, 
                                    description, note, email, address, 
                                    RequestID);
        }


        /// <summary>
        /// Returns controller-built text instead of objects. A script caller sees it as a JSON
        /// string that needs a second parse.
        /// </summary>
        [WebMethod]
        public string GetAllCustomerJSON(string RequestID)
        {
            return Controller_MstCustomer.GetAllCustomerJSON(RequestID);
        }

        /// <summary>
        /// search_text is forwarded unchanged, and any matching rule is the controller's.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCustomer.do_single_search(search_text, RequestID);
        }
    }
}
