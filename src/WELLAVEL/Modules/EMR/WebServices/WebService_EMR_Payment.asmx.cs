/*
 * Publishes payment operations as script-callable web methods that forward their string arguments
 * unchanged to static methods on Controller_EMR_Payment. Two methods return view objects that the
 * framework serializes. The rest return the controller's string, often JSON text the client parses
 * itself. No state is held between calls.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Data.SqlClient;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Payment
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Payment : System.Web.Services.WebService
    {
        /// <summary>
        /// The framework serializes the returned EMR_PaymentView list for the caller.
        /// </summary>
        [WebMethod]
        public List<EMR_PaymentView> GetAllPayment(string RequestID)
        {
            return Controller_EMR_Payment.GetAllPayment(RequestID);
        }

        [WebMethod]
        public EMR_PaymentView GetPayment(string payment_id, string RequestID)
        {
            return Controller_EMR_Payment.GetPayment(payment_id, RequestID);
        }

        /// <summary>
        /// Deletion takes an invoice_id as well as the payment_id, and both go through to the
        /// controller.
        /// </summary>
        [WebMethod]
        public string DeletePayment(string payment_id, string invoice_id, string user_id, string RequestID)
        {
            return Controller_EMR_Payment.DeletePayment(payment_id, invoice_id, user_id, RequestID);
        }

        /// <summary>
        /// amount and payment_on arrive as strings and are not converted here, so number and date
        /// formats are interpreted by the controller.
        /// </summary>
        [WebMethod]
        public string SavePayment(string payment_id, string user_id, string invoice_id, string payment_on, string amount, string remark, string currency, string RequestID)
        {
            return Controller_EMR_Payment.SavePayment(payment_id, user_id, invoice_id, payment_on, amount, remark, currency, RequestID);
        }

        /// <summary>
        /// Scopes the text search by invoice_id, which is passed third after RequestID and
        /// searchText.
        /// </summary>
        [WebMethod]
        public string SearchAllPaymentJSON(string RequestID, string searchText, string invoice_id)
        {
            return Controller_EMR_Payment.SearchAllPaymentJSON(RequestID, searchText, invoice_id);
        }

        /// <summary>
        /// Takes search_text before RequestID, matching the same-named methods in the other
        /// services.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Payment.do_single_search(search_text, RequestID);
        }
    }
}
