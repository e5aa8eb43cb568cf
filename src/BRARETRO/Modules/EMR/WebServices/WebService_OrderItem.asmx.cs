/*
 * A script-callable web service for order items. Each method forwards to the method of the same
 * name on Controller_OrderItem. The methods cover reading one item, deleting and saving items, and
 * listing items as JSON by order id or visit id, split into all items, prescriptions, services and
 * capitation. Every parameter is a string. Every method except SaveRefService also takes a
 * RequestID.
 */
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
    public class WebService_OrderItem : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns an EMR_OrderItemView object rather than JSON, so its public members make up the
        /// response.
        /// </summary>
        [WebMethod]
        public EMR_OrderItemView GetItem(string item_id, string RequestID)
        {
            return Controller_OrderItem.GetItem(item_id, RequestID);
        }

        [WebMethod]
        public string DeleteOrderItem(string order_item_id, string user_id, string RequestID)
        {
            return Controller_OrderItem.DeleteOrderItem(order_item_id, user_id, RequestID);
        }

        /// <summary>
        /// The four date and period values are passed on as raw strings, and how they combine into
        /// a filter is left to the controller.
        /// </summary>
        [WebMethod]
        public string GetAllOrderItemJSONByAccess(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_OrderItem.GetAllOrderItemJSONByAccess(RequestID, from_date, to_date, search_date, search_period);
        }

        /// <summary>
        /// The only method in this service without a RequestID. It sends the order item, the
        /// station and the user to the controller.
        /// </summary>
        [WebMethod]
        public string SaveRefService(string order_item_id, string stationID, string user_id)
        {
            return Controller_OrderItem.SaveRefService(order_item_id, stationID, user_id);
        }

        /// <summary>
        /// All 26 arguments are strings, covering quantities, discounts, totals, dosage details and
        /// referral flags. Totals such as totalcost are not worked out here; they reach the
        /// controller exactly as the caller sent them.
        /// </summary>
        [WebMethod]
        public string SaveOrderItem(string order_item_id, string user_id, string order_id, string item_id, string unit_id, 
                                    string price, string qty, string cost, string discount, string dis_per, string dis_value,
                                    string remark, string totalcost, string addby, string addon, string addtype,string is_fromMR, string dosage_time,
                                    string dosage_amount,
                                    string dosage_instruction, string is_outer_medicine, string dosage_id, string dosage_days,
                                    string isReferOutSite, string ReferClinic, string RequestID)
        {
            // Arguments are forwarded by position, so this list must follow the controller's
            // parameter order. A swap between two string values still compiles and stores wrong
            // data.
            return Controller_OrderItem.SaveOrderItem(order_item_id, user_id, order_id, item_id, unit_id, price, qty,cost, discount, dis_per, dis_value,
                                                      remark, totalcost, addby, addon, addtype, is_fromMR, dosage_time, dosage_amount, dosage_instruction,
                                                      is_outer_medicine,dosage_id, dosage_days, isReferOutSite, ReferClinic, RequestID);
        }

        [WebMethod]
        public string GetAllOrderItemDataJSONbyOrder(string order_id, string RequestID)
        {
            return Controller_OrderItem.GetAllOrderItemDataJSONbyOrder(order_id, RequestID);
        }
        /// <summary>
        /// This method and the other byVisitID lookups filter by visit, while the byOrder methods
        /// filter by a single order id.
        /// </summary>
        [WebMethod]
        public string GetAllOrderItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_OrderItem.GetAllOrderItemDataJSONbyVisitID(visit_id, RequestID);
        }
        [WebMethod]
        public string GetPrescriptionItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_OrderItem.GetPrescriptionItemDataJSONbyVisitID(visit_id, RequestID);
        }
        [WebMethod]
        public string GetPrescriptionOrderItemDataJSONbyOrder(string order_id, string RequestID)
        {
            return Controller_OrderItem.GetPrescriptionOrderItemDataJSONbyOrder(order_id, RequestID);
        }
        [WebMethod]
        public string GetServiceItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_OrderItem.GetServiceItemDataJSONbyVisitID(visit_id, RequestID);
        }

        [WebMethod]
        public string GetServiceOrderItemDataJSONbyOrder(string order_id, string RequestID)
        {
            return Controller_OrderItem.GetServiceOrderItemDataJSONbyOrder(order_id, RequestID);
        }

        [WebMethod]
        public string GetCapitationItemDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_OrderItem.GetCapitationItemDataJSONbyVisitID(visit_id, RequestID);
        }

     
    }
}
