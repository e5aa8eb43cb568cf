/*
 * Exposes invoice line items through script-callable web methods that pass string arguments
 * straight to static methods of Controller_EMRInvoiceItem. No state is held and nothing is parsed
 * or validated here. GetItem returns a view object that the framework serializes, while the
 * delete, save and listing calls return the controller's strings unchanged.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRInvoiceItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRInvoiceItem : System.Web.Services.WebService
    {

        [WebMethod]
        public EMR_InvoiceItemView GetItem(string item_id, string RequestID)
        {
            // This new view is replaced immediately by the controller's result. A missing item
            // therefore yields whatever the controller returns.
            BRARETRO.Modules.EMR.LINQs.EMR_InvoiceItemView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_InvoiceItemView();
            returnRec = Controller_EMRInvoiceItem.GetItem(item_id, RequestID);
            return returnRec;
        }

        /// <summary>
        /// Forwards the parent invoice_id along with the line id, then user_id and RequestID, in
        /// that order.
        /// </summary>
        [WebMethod]
        public string DeleteInvoiceItem(string invoice_item_id,string invoice_id, string user_id, string RequestID)
        {
            return Controller_EMRInvoiceItem.DeleteInvoiceItem(invoice_item_id,invoice_id, user_id, RequestID);
        }

        /// <summary>
        /// All 17 values are strings, including price, qty, cost, discount, dis_per, dis_value and
        /// totalcost, and they are forwarded by position. A reordering here would compile without
        /// error, so the sequence must stay matched to Controller_EMRInvoiceItem.SaveInvoiceItem.
        /// </summary>
        [WebMethod]
        public string SaveInvoiceItem(string invoice_item_id, string user_id, string invoice_id, string item_id, string unit_id, string price, string qty, string cost, string discount, string dis_per, string dis_value, string remark, string totalcost, string addby, string addon, string addtype, string RequestID)
        {
            return Controller_EMRInvoiceItem.SaveInvoiceItem(invoice_item_id, user_id, invoice_id, item_id, unit_id, price, qty, cost, discount, dis_per, dis_value, remark, totalcost, addby, addon, addtype, RequestID);
        }


        /// <summary>
        /// Takes the same invoice_id and RequestID as the byBrand variant below; the two differ
        /// only in which controller method builds the string.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceItemDataJSONbyOrder(string invoice_id, string RequestID)
        {
            return Controller_EMRInvoiceItem.GetAllInvoiceItemDataJSONbyOrder(invoice_id, RequestID);
        }

        [WebMethod]
        public string GetAllInvoiceItemDataJSONbyBrand(string invoice_id, string RequestID)
        {
            return Controller_EMRInvoiceItem.GetAllInvoiceItemDataJSONbyBrand(invoice_id, RequestID);
        }
        /// <summary>
        /// Keys the lookup on visit_id instead of invoice_id.
        /// </summary>
        [WebMethod]
        public string GetAllInvoiceItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRInvoiceItem.GetAllInvoiceItemDataJSONbyVisitID(visit_id, RequestID);
        }


    }
}
