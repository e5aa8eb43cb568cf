/*
 * Exposes order handling as ASMX web methods that script can call: saving and deleting orders,
 * listing them by date, reading their items, converting an order to an invoice and looking up item
 * prices. Every method forwards its arguments in order to the same-named static method of
 * Controller_Order and returns the value unchanged. The class keeps no state, so the steps from
 * saving an order to converting it are driven by separate calls from the client.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Order
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Order : System.Web.Services.WebService
    {
        /// <summary>
        /// Every field, including order_amount and order_date, arrives as a string and is forwarded
        /// without parsing. itemNotes is one string passed through untouched, so the caller must
        /// build it in the format the controller reads.
        /// </summary>
        [WebMethod]
        public string SaveOrder(string order_ID, string order_no, string order_date, string customer_id, string order_status, string order_amount, string order_note, string user_id, string itemNotes, string RequestID)
        {
            return Controller_Order.SaveOrder(order_ID, order_no, order_date, customer_id, order_status, order_amount, order_note, user_id, itemNotes, RequestID);
        }

        /// <summary>
        /// Only the order id is needed. The controller's string result goes back unchanged, and
        /// GetInvoiceDetailByOrderID can then read the invoice detail by the same id.
        /// </summary>
        [WebMethod]
        public string ConvertOrderToInvoice(string OrderID, string RequestID)
        {
            return Controller_Order.ConvertOrderToInvoice(OrderID, RequestID);
        }

        [WebMethod]
        public string GetInvoiceDetailByOrderID(string OrderID, string RequestID)
        {
            return Controller_Order.GetInvoiceDetailByOrderID(OrderID, RequestID);
        }

        [WebMethod]
        public string DeleteOrder(string OrderID, string user_id, string RequestID)
        {
            return Controller_Order.DeleteOrder(OrderID, user_id, RequestID);
        }

        [WebMethod]
        public ORD_OrderView GetOrder(string OrderID, string RequestID)
        {
            return Controller_Order.GetOrder(OrderID, RequestID);
        }

        /// <summary>
        /// Despite the JSON in its name, this returns a typed list that the framework serializes
        /// itself, not a controller-built string.
        /// </summary>
        [WebMethod]
        public List<ORD_OrderItemView> GetOrderItemJSON(string OrderID, string RequestID)
        {
            return Controller_Order.GetOrderItemJSON(OrderID, RequestID);
        }


        /// <summary>
        /// search_date comes before search_period here, which is the reverse of
        /// WebService_News.GetAllNewsJSON.
        /// </summary>
        [WebMethod]
        public string GetAllOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_Order.GetAllOrderJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        /// <summary>
        /// The whole Mst_ItemView is returned, so the caller picks the price out of it.
        /// </summary>
        [WebMethod]
        public Mst_ItemView GetPriceByItemID(string ItemID, string RequestID)
        {
            return Controller_Order.GetPriceByItemID(ItemID, RequestID);
        }



        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Order.do_single_search(search_text, RequestID);
        }
    }
}
