/*
 * Exposes stock-in line items to SOAP and ASP.NET AJAX callers by delegating each call to a static
 * method of Controller_INVStockInItem. The class keeps no state; it only relays arguments and
 * returns results, so any validation of ids or quantities lies outside it.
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
    /// Summary description for WebService_INVStockInItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INVStockInItem : System.Web.Services.WebService
    {
        /// <summary>
        /// This is the only method in the class without a RequestID; it takes just the parent
        /// stockIn_id.
        /// </summary>
        [WebMethod]
        public String GetAllStockInItemDataJSON(String stockIn_id)
        {

            return Controller_INVStockInItem.GetAllStockInItemDataJSON(stockIn_id);

        }

        /// <summary>
        /// Returns the controller's view object for item_id, which the framework serializes for the
        /// caller.
        /// </summary>
        [WebMethod]
        public INV_StockInItemView GetStockInItem(String item_id, String RequestID)
        {

            return Controller_INVStockInItem.GetStockInItem(item_id, RequestID);

        }

        /// <summary>
        /// The line item id and user_id are forwarded together for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteStockInItem(string stockIn_item_id, string user_id, String RequestID)
        {
            return Controller_INVStockInItem.DeleteStockInItem(stockIn_item_id, user_id, RequestID);

        }

        /// <summary>
        /// Eighteen strings go on in declared order. RequestID sits before ExpiryData and ref_qty
        /// rather than last, so callers must supply it in that position. Quantities, price and
        /// total_cost are neither computed nor parsed here.
        /// </summary>
        [WebMethod]
        public string SaveStockInItem(string stockIn_item_id, string user_id, string stockIn_id, string generic_id, string item_id, string in_qty, string unit, string manufacture_id, string country_id, string unit_qty, string total_qty, string price
            , string currency, string total_cost, string remark, String RequestID, String ExpiryData, String ref_qty)
        {
            return Controller_INVStockInItem.SaveStockInItem(stockIn_item_id, user_id, stockIn_id, generic_id, item_id, in_qty, unit, manufacture_id, country_id, unit_qty, total_qty, price
            , currency, total_cost, remark, RequestID, ExpiryData, ref_qty);

        }
    }
}
