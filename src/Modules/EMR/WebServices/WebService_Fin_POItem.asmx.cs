/*
 * Publishes purchase-order line-item operations as ASMX web methods for SOAP and script callers.
 * Every method forwards its arguments unchanged to the static method of the same name on
 * Controller_Fin_POItem and returns the result as is. No state is held between calls.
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
    public class WebService_Fin_POItem : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllPOItemDataJSON(string po_id)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_POItem.GetAllPOItemDataJSON(po_id);
        }
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_POItemView GetPOItem(string po_item_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_POItem.GetPOItem(po_item_id, RequestID);
        }
        [WebMethod]
        public string DeletePOItem(string po_item_id,string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_POItem.DeletePOItem(po_item_id, user_id, RequestID);
        }
        [WebMethod]
        public string SavePOItem(string po_item_id, string user_id, string po_id, string generic_id, string item_id, string po_qty, string unit, string unit_qty, string total_qty, string total_unit_qty, string price, string currency, string total_cost, string remark, string foc_qty, string discount, string discount_percent, string balance_item, string final_price, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_Fin_POItem.SavePOItem(po_item_id, user_id, po_id, generic_id, item_id, po_qty, unit, unit_qty, total_qty, total_unit_qty, price, currency, total_cost, remark, foc_qty, discount, discount_percent, balance_item, final_price, RequestID);
        }
    }
}
