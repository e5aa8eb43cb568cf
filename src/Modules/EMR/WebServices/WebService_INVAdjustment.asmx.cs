/*
 * Publishes stock-adjustment header operations as ASMX web methods for SOAP and script callers.
 * Each method is a one-line call to the static method of the same name on
 * Controller_INVAdjustment, with arguments kept in order and results returned unchanged. The class
 * keeps no state, and no input is parsed or checked at this layer.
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
    public class WebService_INVAdjustment : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllAdjustmentJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.GetAllAdjustmentJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.INV_AdjustmentView GetAdjustmentDetail(string adjustment_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.GetAdjustmentDetail(adjustment_id, RequestID);
        }
        [WebMethod]
        public string DeleteAdjustment(string adjustment_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.DeleteAdjustment(adjustment_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveAdjustment(string adjustment_id, string user_id,string adjustment_no, string adjustment_on, string location_id, string remark,string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.SaveAdjustment(adjustment_id, user_id, adjustment_no, adjustment_on,  location_id, remark, RequestID);
        }

        [WebMethod]
        public string Load_Adjustment_item_list(string adjustment_id, string show_adjusted_stock)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.Load_Adjustment_item_list(adjustment_id, show_adjusted_stock);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVAdjustment.do_single_search(search_text, RequestID);
        }
    }
}
