/*
 * Publishes finance expense operations as ASMX web methods for SOAP and script callers. Every
 * method is a single pass-through to the static method of the same name on Controller_FinExpense,
 * with arguments forwarded in the order received. The class holds no state of its own. List and
 * view results are serialized by the framework. String results carry the controller's text as is.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_FinExpense : System.Web.Services.WebService
    {
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.Fin_ExpenseView> GetAllExpense(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.GetAllExpense(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_ExpenseView GetExpense(string expense_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.GetExpense(expense_id, RequestID);
        }
        [WebMethod]
        public string DeleteExpense(string expense_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.DeleteExpense(expense_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveExpense(string expense_id, string user_id, string code, string expense_on, string desc, string expense_no, string session_id, string operator_id, string customer_id, string supplier_id, string status, string note, string seq, string key, string amount, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.SaveExpense(expense_id, user_id, code, expense_on, desc, expense_no, session_id, operator_id, customer_id, supplier_id, status, note, seq, key, amount, RequestID);
        }

        [WebMethod]
        public string GetAllExpenseDataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.GetAllExpenseDataJSON(RequestID);
        }

        [WebMethod]
        public string GetAllExpenseJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.GetAllExpenseJSON(RequestID, from_date, to_date, search_date, search_period);
        }
        [WebMethod]
        public string GetAllExpenseJSONBySession(string RequestID, string from_date, string to_date, string session)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.GetAllExpenseJSONBySession(RequestID, from_date, to_date, session);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpense.do_single_search(search_text, RequestID);
        }
    }
}
