/*
 * Exposes customer master data as an ASMX web service. Each method forwards its arguments
 * unchanged to the same-named static method on Controller_MstCustomer and returns that result.
 * Customers can be listed three ways: a typed list, an unfiltered JSON string, and a JSON string
 * filtered by dates, period and an all-records flag.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService makes these methods callable from browser script with JSON replies.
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
            return Controller_MstCustomer.GetCustomer(Customer_id, RequestID);
        }

        [WebMethod]
        public string DeleteCustomer(string Customer_id, string user_id, string RequestID)
        {
            return Controller_MstCustomer.DeleteCustomer(Customer_id, user_id, RequestID);
        }

        /// <summary>
        /// Thirteen strings go through in a fixed order, including Township_id and defaultcustomer,
        /// which is a string rather than a boolean. The order must match the controller's
        /// SaveCustomer exactly.
        /// </summary>
        [WebMethod]
        public string SaveCustomer(string Customer_id, string user_id, string customer_code, string Customer_name, string Customer_eng, string Township_id, string phone, string description, string note, string email, string address, string defaultcustomer, string RequestID)
        {
            return Controller_MstCustomer.SaveCustomer(Customer_id, user_id, customer_code, Customer_name, Customer_eng, Township_id, phone, description, note, email, address, defaultcustomer, RequestID);
        }

        /// <summary>
        /// Takes only RequestID, unlike the filtered GetAllCustomerJSON below.
        /// </summary>
        [WebMethod]
        public string GetAllCustomerDataJSON(string RequestID)
        {
            return Controller_MstCustomer.GetAllCustomerDataJSON(RequestID);
        }

        /// <summary>
        /// Here search_date comes before search_period, the reverse of the ads and FAQ services.
        /// Callers must follow this order because the strings are passed on positionally.
        /// </summary>
        [WebMethod]
        public string GetAllCustomerJSON(string RequestID, string from_date, string to_date, string search_date, string search_period, string search_all)
        {
            return Controller_MstCustomer.GetAllCustomerJSON(RequestID, from_date, to_date, search_date, search_period, search_all);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstCustomer.do_single_search(search_text, RequestID);
        }

    }
}
