/*
 * Exposes order records as ASMX web methods that forward to static methods on Controller_EMR_Order
 * and return their results unchanged. Orders can be saved directly or created from a visit, and
 * they can be listed, searched or filtered by dates. The class holds no state. Script callers bind
 * JSON arguments by parameter name, so parameter names form part of the client contract.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Order
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Order : System.Web.Services.WebService
    {
        #region """For EMR Order"""
        /// <summary>
        /// The list is returned as the controller built it, and the framework serializes it.
        /// </summary>
        [WebMethod]
        //Get
        public List<EMR_OrderView> GetAllOrder(string RequestID)
        {
            return Controller_EMR_Order.GetAllOrder(RequestID);
        }

        //Get Order By ID
        [WebMethod]
        public EMR_OrderView GetOrder(string order_id, string RequestID)
        {
            return Controller_EMR_Order.GetOrder(order_id, RequestID);
        }

        //Delete
        [WebMethod]
        public string DeleteOrder(string order_id, string user_id, string RequestID)
        {
            return Controller_EMR_Order.DeleteOrder(order_id, user_id, RequestID);
        }

        //Save
        [WebMethod]
        public string SaveOrder(string order_id, string user_id, string patient_id,
            string start_on, string status, string re_type, string re_id,string printLeaveLetter, string RequestID)
        {
            // printLeaveLetter travels as a string next to the order fields, and the controller
            // decides how it is read.
            return Controller_EMR_Order.SaveOrder(order_id, user_id, patient_id,
            start_on, status, re_type, re_id, printLeaveLetter, RequestID);
        }

        /// <summary>
        /// RequestID sits in the middle of this parameter list rather than at the end, matching the
        /// controller's order. A positional caller that assumes RequestID comes last would pass the
        /// wrong values.
        /// </summary>
        [WebMethod]
        public string SaveOrderFromVisitForm(string visit_id, string RequestID, string isleaveletter)
        {
            return Controller_EMR_Order.SaveOrderFromVisitForm(visit_id, RequestID, isleaveletter);
        }

        /// <summary>
        /// Only visit_id is taken and forwarded here, and no RequestID is passed.
        /// </summary>
        [WebMethod]
        public string GetAllOrderDataJSON(string visit_id)
        {
            return Controller_EMR_Order.GetAllOrderDataJSON(visit_id);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_Order.do_single_search(search_text, RequestID);
        }

        [WebMethod]
        public string GetAllOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_Order.GetAllOrderJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        /// <summary>
        /// This method takes the same five parameters as GetAllOrderJSON but calls a separate
        /// controller method, GetAllServiceOrderJSON.
        /// </summary>
        [WebMethod]
        public string GetAllServiceOrderJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMR_Order.GetAllServiceOrderJSON(RequestID, from_date, to_date, search_date, search_period);
        }
        #endregion
    }
}
