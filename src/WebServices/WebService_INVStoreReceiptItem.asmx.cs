/*
 * Exposes store receipt line items to SOAP and ASP.NET AJAX callers by delegating each call to a
 * static method of Controller_INVStoreReceiptItem. The class keeps no state, and it neither parses
 * nor checks quantities or ids.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INVStoreReceiptItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStoreReceiptItem : System.Web.Services.WebService
    {
        /// <summary>
        /// Unlike the other methods here it takes no RequestID, only the parent receipt_id.
        /// </summary>
        [WebMethod]
        public String GetAllReceiptItemDataJSON(String receipt_id)
        {

            return Controller_INVStoreReceiptItem.GetAllReceiptItemDataJSON(receipt_id);

        }

        /// <summary>
        /// Returns the controller's view for item_id, which the framework serializes.
        /// </summary>
        [WebMethod]
        public INV_StoreReceiptItemView GetReceiptItem(String item_id, String RequestID)
        {

            return Controller_INVStoreReceiptItem.GetReceiptItem(item_id, RequestID);

        }
        /// <summary>
        /// The receipt item id and user_id are forwarded for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteReceiptItem(string receipt_item_id, string user_id, String RequestID)
        {
            return Controller_INVStoreReceiptItem.DeleteReceiptItem(receipt_item_id, user_id, RequestID);

        }

        /// <summary>
        /// Thirteen strings go on in declared order. ref_qty, receipt_qty, unit_qty and total_qty
        /// are passed as given, with nothing computed at this layer.
        /// </summary>
        [WebMethod]
        public string SaveReceiptItem(string receipt_item_id, string user_id, string receipt_id, string generic_id, string item_id, string unit_id,
           string ref_qty, string receipt_qty, string unit_qty, string total_qty, string location_id, string remark, String RequestID)
        {
            return Controller_INVStoreReceiptItem.SaveReceiptItem(receipt_item_id, user_id, receipt_id, generic_id, item_id, unit_id,
            ref_qty, receipt_qty, unit_qty, total_qty, location_id, remark, RequestID);

        }
    }
}
