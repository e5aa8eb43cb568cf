/*
 * Publishes expense-session operations as ASMX web methods for SOAP and script callers. Every
 * method makes one call to the static method of the same name on Controller_FinExpenseSession and
 * returns its result untouched. The class holds no state, so the methods can be called in any
 * order. Inputs are strings that reach the controller unparsed.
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
    public class WebService_FinExpenseSession : System.Web.Services.WebService
    {
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.Fin_ExpenseSessionView> GetAllExpenseSession(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.GetAllExpenseSession(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_ExpenseSessionView GetExpenseSession(string session_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.GetExpenseSession(session_id, RequestID);
        }
        [WebMethod]
        public string DeleteExpenseSession(string session_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.DeleteExpenseSession(session_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveExpenseSession(string session_id, string user_id, string code, string title, string desc, string acc_code, string seq, string search, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.SaveExpenseSession(session_id, user_id, code, title, desc, acc_code, seq, search, RequestID);
        }

        [WebMethod]
        public string GetAllExpenseSessionDataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.GetAllExpenseSessionDataJSON(RequestID);
        }

        [WebMethod]
        public string GetAllExpenseSessionJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.GetAllExpenseSessionJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.do_single_search(search_text, RequestID);
        }
        [WebMethod]
        public string SearchAllSessionDetailJSON(string RequestID, string searchText)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinExpenseSession.SearchAllSessionDetailJSON(RequestID, searchText);
        }
    }
}
