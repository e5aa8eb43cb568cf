/*
 * Publishes location-move line-item operations as ASMX web methods for SOAP and script callers.
 * Every method makes a single call to the static method of the same name on
 * Controller_INVLocationMoveItem and returns its result unchanged. The class holds no state.
 */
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
    public class WebService_INVLocationMoveItem : System.Web.Services.WebService
    {
        [WebMethod]
        public string DeleteLocationMoveItem(string stockMove_item_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMoveItem.DeleteLocationMoveItem(stockMove_item_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveLocationMoveItem(string stockMove_item_id, string user_id, string locationMove_id, string generic_id, string item_id, string move_qty, string unit, string unit_qty, string total_qty, string remark, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMoveItem.SaveLocationMoveItem(stockMove_item_id, user_id, locationMove_id, generic_id, item_id, move_qty, unit, unit_qty, total_qty, remark, RequestID);
        }
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.INV_LocationMoveItemView GetItem(string item_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMoveItem.GetItem(item_id, RequestID);
        }

        [WebMethod]
        public string GetAllLocationMoveItemDataJSON(string locationMove_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVLocationMoveItem.GetAllLocationMoveItemDataJSON(locationMove_id, RequestID);
        }
    }
}
