/*
 * Publishes stock-balance queries as ASMX web methods for SOAP and script callers. Each method
 * forwards its filters unchanged to the static method of the same name on
 * Controller_INVStockBalance and returns the controller's string. No state is held. Filter values
 * and flags arrive as raw text and are not interpreted here.
 */
using System.ComponentModel.Design;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStockBalance : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetStockBalanceSummary(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string selected_region_id, string selected_station_id, string selected_township_id, string show_all, string show_no_stock, string less_warning_qty, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVStockBalance.GetStockBalanceSummary(from_date, to_date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id, show_all, show_no_stock, less_warning_qty, RequestID);
        }

        [WebMethod]
        public string GetStockBalanceSummaryByItem(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVStockBalance.GetStockBalanceSummaryByItem(from_date, to_date, selected_item_id, selected_location_id, selected_location_group, RequestID);
        }
        [WebMethod]
        public string GetStockBalanceDetail(string from_date, string to_date, string selected_item_id, string selected_location_id, string selected_location_group, string selected_region_id, string selected_station_id, string selected_township_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_INVStockBalance.GetStockBalanceDetail(from_date, to_date, selected_item_id, selected_location_id, selected_location_group, selected_region_id, selected_station_id, selected_township_id, RequestID);
        }
    }
}
