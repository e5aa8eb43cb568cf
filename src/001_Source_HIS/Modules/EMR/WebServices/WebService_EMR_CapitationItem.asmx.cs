/*
 * Serves capitation item records, their station assignments and their order lines through
 * script-callable web methods. Each method forwards its string arguments, unchanged and in order,
 * to a same-named static method on Controller_EMR_CapitationItem and returns what that method
 * returns. Every save and delete call carries user_id except SaveCapitationItem, and every call
 * carries RequestID last.
 */
using System.Web.Services;
using BRARETRO.Modules.EMR.LINQs;
using System.Linq.Expressions;
using BRARETRO.Modules.EMR.Controllers;


namespace BRARETRO.Modules.EMR.WebServices
{
    // [!] See https://go.microsoft.com/fwlink/?linkid=2348269 [!]
    [WebServiceAttribute(Namespace = "http://tempuri.org/")]
    // แจ้งค่าเพื่อให้ Basic profile 1.1
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_CapitationItem : System.Web.Services.WebService
    {
        [WebMethod]
        public string SaveCapitationItem(string capitationitem_id, string capitationitem_name, string capitationitem_unit, 
                                         string capitationitem_price, string RequestID)
        {
            return Controller_EMR_CapitationItem.SaveCapitationItem(capitationitem_id, capitationitem_name, capitationitem_unit, 
                                                   capitationitem_price, RequestID);
        }


        /// <summary>
        /// Takes a station record ID, the acting user, and the station and item IDs, and forwards
        /// all four plus RequestID without checks.
        /// </summary>
        [WebMethod]
        public string SaveStationCapitationItem(string stationcapitationitem_id, string user_id, string station_id, string capitationitem_id,
                                     string RequestID)
        {
            return Controller_EMR_CapitationItem.SaveStationCapitationItem(stationcapitationitem_id,user_id,station_id, capitationitem_id, RequestID);
        }

        /// <summary>
        /// Deletes by capitationitem_id, whereas DeleteOrderCapItem below takes an order line ID.
        /// The two IDs name different records and must not be swapped.
        /// </summary>
        [WebMethod]
        public string DeleteCapItem(string capitationitem_id,string user_id, string RequestID)
        {
            return Controller_EMR_CapitationItem.DeleteCapItem(capitationitem_id,user_id, RequestID);
        }

        [WebMethod]
        public string DeleteOrderCapItem(string Ordercapitationitem_id, string user_id, string RequestID)
        {
            return Controller_EMR_CapitationItem.DeleteOrderCapItem(Ordercapitationitem_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetAllCapItemfromViewJSONByVisitID(string visit_id, string RequestID)
        {
            return Controller_EMR_CapitationItem.GetAllCapItemfromViewJSONByVisitID(visit_id, RequestID);
        }
        /// <summary>
        /// Takes no filter argument besides RequestID, so the client supplies nothing else for the
        /// controller to narrow the result by.
        /// </summary>
        [WebMethod]
        public string GetAllCapItemJSONByUser(string RequestID)
        {
            return Controller_EMR_CapitationItem.GetAllCapItemJSONByUser(RequestID);
        }
       
        /// <summary>
        /// Seventeen string arguments covering item, dosage and audit fields are forwarded by
        /// position. Values such as qty, dosage_days and addon stay text here, and a swapped pair
        /// would compile silently, so keep the order aligned with the controller.
        /// </summary>
        [WebMethod]
        public string SaveOrderCapitationItem(string order_capitationitem_id,string user_id ,string capitationitem_id, string capitation_no,
                                                string capitation_name,string capitation_unit,string dosage_id , string order_id
                                                ,string qty,string dosage_days ,string dosage_time , string dosage_amount, 
                                                string dosage_instruction,string  addby, string addon, string addtype, string RequestID)
        {
            return Controller_EMR_CapitationItem.SaveOrderCapitationItem( order_capitationitem_id,  user_id,  capitationitem_id,  capitation_no,
                                                capitation_name, capitation_unit,  dosage_id,  order_id
                                                , qty, dosage_days, dosage_time, dosage_amount,
                                                dosage_instruction, addby,  addon,  addtype,  RequestID);
        }

        /// <summary>
        /// Unlike the string results above, the EMR_CapitationItemView object is serialized by the
        /// ASMX runtime itself, as JSON for script callers.
        /// </summary>
        [WebMethod]
        public EMR_CapitationItemView GetItem(string item_id, string RequestID)
        {
            return Controller_EMR_CapitationItem.GetItem(item_id, RequestID);
        }


    }
}
