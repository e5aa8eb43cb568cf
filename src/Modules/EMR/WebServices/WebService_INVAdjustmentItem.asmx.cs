/*
 * Publishes stock-adjustment line operations as ASMX web methods for SOAP and script callers.
 * Every method forwards its arguments unchanged to the static method of the same name on
 * Controller_INVAdjustmentItem and returns that result directly. No state is kept.
 */
using System.ComponentModel.Design;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService] 
    public class WebService_INVAdjustmentItem : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllAdjustmentItemDataJSON(string adjustment_id)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustmentItem.GetAllAdjustmentItemDataJSON(adjustment_id);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.INV_AdjustmentItemView GetItem(string item_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustmentItem.GetItem(item_id, RequestID);
        }
        [WebMethod]
        public string DeleteAdjustmentItem(string adjustment_item_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustmentItem.DeleteAdjustmentItem(adjustment_item_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveAdjustmentItem(string adjustment_item_id, string user_id, string adjustment_id, string item_id, string actual_qty, string system_qty, string adjust_qty, string remark, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustmentItem.SaveAdjustmentItem(adjustment_item_id, user_id, adjustment_id, item_id, actual_qty, system_qty, adjust_qty, remark, RequestID);
        }

    }
}
