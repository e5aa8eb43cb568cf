/*
 * A script-callable web service for stock movements and stock balance checks. Each method forwards
 * to the method of the same name on Controller_Stock, and none of them takes a RequestID.
 * Do_Stock_FlowObject returns an INV_StockFlow object for ASMX to serialize. The other methods
 * return controller-built strings for a transaction update or a balance check.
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
    public class WebService_Stock : System.Web.Services.WebService
    {
        #region Start Item

        /// <summary>
        /// ref_date is a DateTime and qty is a decimal, so ASMX must convert the incoming text
        /// before this method runs. A value it can't convert fails the request without reaching the
        /// controller. Here ref_type comes before ref_id, the reverse of Do_Stock_RequestObject.
        /// </summary>
        [WebMethod]
        public INV_StockFlow Do_Stock_FlowObject(string ref_type, string ref_id, string ref_no, DateTime ref_date, 
                                                       string sub_ref_type, string sub_ref_id, decimal qty,
                                                       string flow_title, string flow_type, string itemid, string owner_ref_id,
                                                       string owner_ref_type, string location_id, string locationgroup, string channel)
        {
            return Controller_Stock.Do_Stock_FlowObject(ref_type, ref_id, ref_no, ref_date,
                                                          sub_ref_type, sub_ref_id, qty,
                                                          flow_title, flow_type, itemid, owner_ref_id,
                                                          owner_ref_type, location_id, locationgroup, channel);
        }

        [WebMethod]
        public string update_stock_transaction(string transactionType, string transactionID)
        {
            return Controller_Stock.update_stock_transaction(transactionType, transactionID);
        }

        /// <summary>
        /// The date is passed as a string. This check covers everything on one issue at a location.
        /// </summary>
        [WebMethod]
        public string check_all_stock_balance(string date, string issue_id, string location_id)
        {
            return Controller_Stock.check_all_stock_balance(date, issue_id, location_id);
        }

        /// <summary>
        /// Checks a single item at a location, with the date passed as a string.
        /// </summary>
        [WebMethod]
        public string check_stock_balance(string date, string item_id, string location_id)
        {
            return Controller_Stock.check_stock_balance(date, item_id, location_id);
        }   

        /// <summary>
        /// Differs from check_stock_balance only in taking a visit id instead of a location id, so
        /// where the balance is read is left to the controller.
        /// </summary>
        [WebMethod]
        public string check_stock_balanceByStation(string date, string item_id, string VisitID)
        {
            return Controller_Stock.check_stock_balanceByStation(date, item_id, VisitID);
        }

        #endregion
    }
}
