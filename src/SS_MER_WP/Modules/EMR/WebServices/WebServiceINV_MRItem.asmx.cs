/*
 * Exposes material request item operations to SOAP and script callers. Each web method forwards
 * its strings unchanged to the static method of the same name on Controller_INV_MRItem and returns
 * the result directly, and no state is kept between calls.
 */
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebServiceINV_MRItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebServiceINV_MRItem : System.Web.Services.WebService
    {

        [WebMethod]
        public string GetAllMRItemDataJSON(string mr_id)
        {
            return Controller_INV_MRItem.GetAllMRItemDataJSON(mr_id);
        }

        /// <summary>
        /// The declared return type is object, so the response shape is whatever runtime type the
        /// controller hands back.
        /// </summary>
        [WebMethod]
        public object GetItem(string mr_item_id, string item_id, string RequestID)
        {
            return Controller_INV_MRItem.GetItem(mr_item_id,item_id,RequestID);
        }

        [WebMethod]
        public string DeleteMRItem(string mritem_id, string user_id, string RequestID)
        {
            return Controller_INV_MRItem.DeleteMRItem(mritem_id, user_id, RequestID);
        }

        /// <summary>
        /// request_qty, issue_qty, remain_qty, total_remain and qtyBeforeApprove all arrive as
        /// text. No parsing or arithmetic is done here, so numeric checks rest with the controller.
        /// </summary>
        [WebMethod]
        public string SaveMRItem(string mritem_id, string user_id, string mr_id, string generic_id, string item_id, string request_qty,
             string unit, string issue_qty, string remain_qty, string total_remain, string qtyBeforeApprove, string remark, string RequestID)
        {
            return Controller_INV_MRItem.SaveMRItem(mritem_id, user_id, mr_id, generic_id, item_id, request_qty,
             unit, issue_qty, remain_qty, total_remain,qtyBeforeApprove, remark, RequestID);
        }

    }
}
