/*
 * Exposes monthly payments tied to an enrolled record through an ASMX service. Its methods pass
 * arguments straight to Controller_EMR_MonthlyPayment and return its strings. Listing and balance
 * calculation take enrolled_id, while saving and deleting take monthly_id with user_id. No state
 * is kept in the class.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_MonthlyPayment
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_MonthlyPayment : System.Web.Services.WebService
    {
        [WebMethod]
        //Delete
        public string DeleteMonthlyPayment(string monthly_id, string user_id, string RequestID)
        {
            return Controller_EMR_MonthlyPayment.DeleteMonthlyPayment(monthly_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetAllMonthlyPaymentDataJSON_ByEnrolledPayment(string RequestID, string enrolled_id)
        {
            return Controller_EMR_MonthlyPayment.GetAllMonthlyPaymentDataJSON_ByEnrolledPayment(RequestID, enrolled_id);
        }

        [WebMethod]
        public string CalculateFinalBalance(string enrolled_id, string RequestID)
        {
            // The balance is worked out entirely in the controller from enrolled_id, and nothing
            // is cached here, so every call reaches the controller.
            return Controller_EMR_MonthlyPayment.CalculateFinalBalance(enrolled_id, RequestID);
        }

        [WebMethod]
        //Save
        public string SaveMonthlyPayment(string monthly_id, string user_id, string month, string enrolled_count, string enrolled_id, string enrolled_diff, string balance,string RequestID)
        {
            // enrolled_count, enrolled_diff and balance arrive as strings and are not parsed here.
            // They are forwarded positionally, so their order must match the controller's.
            return Controller_EMR_MonthlyPayment.SaveMonthlyPayment(monthly_id, user_id, month, enrolled_count, enrolled_id,enrolled_diff,balance,RequestID);
        }
    }
}
