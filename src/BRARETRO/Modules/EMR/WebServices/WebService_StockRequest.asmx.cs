/*
 * A script-callable web service for stock requests. Do_Stock_RequestObject forwards its values to
 * Controller_StockRequest and returns the INV_StockRequest it builds, which ASMX serializes.
 * update_stock_request forwards a request type and id, and neither method takes a RequestID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_StockRequest : System.Web.Services.WebService
    {
        #region Start Item

        /// <summary>
        /// ref_date and the eight quantity values are typed, so ASMX rejects text it can't convert
        /// as a DateTime or decimal before the controller runs. The nineteen arguments, including
        /// the remian_qty parameter as named, are forwarded by position in this exact order.
        /// </summary>
        [WebMethod]
        public INV_StockRequest Do_Stock_RequestObject(string ref_id, string ref_type, string ref_no, DateTime ref_date,
                                                       decimal qty, decimal total_qty, decimal issue_qty, decimal total_issue,
                                                       decimal remian_qty, decimal total_remain, string def_unit,
                                                       string request_title, string sub_ref_id, string sub_ref_type,
                                                       string itemid, string unit_id, string station_id,
                                                       string location_id, string locationgroup)
        {
            return Controller_StockRequest.Do_Stock_RequestObject(ref_id, ref_type, ref_no, ref_date, qty, total_qty, issue_qty, total_issue,
                                                                  remian_qty, total_remain,def_unit,
                                                                 request_title, sub_ref_id, sub_ref_type,
                                                                 itemid, unit_id, station_id,
                                                                 location_id, locationgroup);
        }

        /// <summary>
        /// Passes the request type and request id as strings and returns the controller's string
        /// result.
        /// </summary>
        [WebMethod]
        public string update_stock_request(string requestType, string requestID)
        {
            return Controller_StockRequest.update_stock_request(requestType, requestID);
        }

        #endregion
    }
}
