/*
 * Exposes cash-flow and count queries over a start and end date as web methods callable from
 * script. Every method passes its string dates and filters straight to the same-named static
 * method on Controller_EMR_CashFlow_DashBoard. No parsing or range checks occur here, so empty or
 * malformed dates reach the controller exactly as sent.
 */
using System.Collections.Generic;
using System.Web.Services;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    // [!] See https://go.microsoft.com/fwlink/?linkid=2348269 [!]
    [WebServiceAttribute(Namespace = "http://tempuri.org/")]
    // แจ้งค่าเพื่อให้ Basic profile 1.1
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_EMR_CashFlow_DashBoard : System.Web.Services.WebService
    {
        /// <summary>
        /// This is the only method here with a typed result: the runtime serializes the list of
        /// Monthly_Cash_FlowResult items rather than returning prebuilt text.
        /// </summary>
        [WebMethod]
        public List<Monthly_Cash_FlowResult> GetAllMonthlyCashFlow(string from_date, string to_date, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetAllMonthlyCashFlow(from_date, to_date, RequestID);
        }

        [WebMethod]
        public string GetCashFlowListByMonthlyDashBoard(string startdate, string enddate, string status, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetCashFlowListByMonthlyDashBoard( startdate,  enddate,  status,RequestID);
        }

        [WebMethod]
        public string GetCashFlowSessionListByMonthlyDashBoard(string startdate, string enddate, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetCashFlowSessionListByMonthlyDashBoard(startdate, enddate,  RequestID);
        }

        /// <summary>
        /// This method and GetListLetterCountByMonthlyDashBoard below share an identical signature
        /// but call separate controller methods, so a client picks the behaviour by method name
        /// alone.
        /// </summary>
        [WebMethod]
        public string GetListLetterCountByMonthlyDashBoard2(string startdate, string enddate, string visit_status, string Clinic_id, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetListLetterCountByMonthlyDashBoard2(startdate, enddate, visit_status, Clinic_id, RequestID);
        }

        [WebMethod]
        public string GetListLetterCountByMonthlyDashBoard(string startdate, string enddate, string visit_status, string Clinic_id, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetListLetterCountByMonthlyDashBoard( startdate,  enddate,  visit_status,  Clinic_id,  RequestID);
        }

        /// <summary>
        /// Takes the same range as GetCashFlowSessionListByMonthlyDashBoard but forwards to the
        /// controller's Expense variant.
        /// </summary>
        [WebMethod]
        public string GetCashFlowSessionListByMonthlyDashBoardExpense(string startdate, string enddate, string RequestID)
        {
            return Controller_EMR_CashFlow_DashBoard.GetCashFlowSessionListByMonthlyDashBoardExpense(startdate, enddate, RequestID);
        }
    }
}
