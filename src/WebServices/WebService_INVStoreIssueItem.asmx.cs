/*
 * Exposes store issue line items to SOAP and ASP.NET AJAX callers by forwarding each call to a
 * static method of Controller_INVStoreIssueItem. It also serves the ReceiveableList and
 * PayableList results. The class holds no state and does no parsing, so every argument reaches the
 * controller as sent.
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
    /// Summary description for WebService_INVStoreIssueItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStoreIssueItem : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the controller's string for the items under issue_id.
        /// </summary>
        [WebMethod]
        public String GetAllIssueItemDataJSON(string issue_id, String RequestID)
        {

            return Controller_INVStoreIssueItem.GetAllIssueItemDataJSON(issue_id,RequestID);

        }
        /// <summary>
        /// Takes only RequestID and returns the controller's string.
        /// </summary>
        [WebMethod]
        public string ReceiveableList(String RequestID)
        {

            return Controller_INVStoreIssueItem.ReceiveableList(RequestID);

        }

        /// <summary>
        /// isDone arrives as a string and is forwarded unparsed; how it filters is decided by the
        /// controller.
        /// </summary>
        [WebMethod]
        public string PayableList(String RequestID, string isDone)
        {

            return Controller_INVStoreIssueItem.PayableList(RequestID, isDone);

        }

        /// <summary>
        /// The lookup needs both item_id and ref_id, and the framework serializes the view that
        /// comes back.
        /// </summary>
        [WebMethod]
        public INV_StoreIssueItemView GetItem(String item_id, String ref_id, String RequestID)
        {

            return Controller_INVStoreIssueItem.GetItem(item_id, ref_id, RequestID);

        }

        /// <summary>
        /// Fifteen strings go on in declared order; refId comes second, ahead of user_id. The pairs
        /// issue_qty and total_qty, and otherIssueqty and totalotherIssueqty, are passed as given,
        /// with no arithmetic here.
        /// </summary>
        [WebMethod]
        public string SaveIssueItem(string issue_item_id,string refId, string user_id, string issue_id, string generic_id, string item_id, string issue_qty, string issue_barcode,
           string issue_uom, string unit_qty, string total_qty, string otherIssueqty, string totalotherIssueqty, string remark, String RequestID)
        {
            return Controller_INVStoreIssueItem.SaveIssueItem(issue_item_id, refId, user_id, issue_id, generic_id, item_id, issue_qty, issue_barcode,
            issue_uom, unit_qty, total_qty, otherIssueqty, totalotherIssueqty, remark, RequestID);

        }
    }
}
