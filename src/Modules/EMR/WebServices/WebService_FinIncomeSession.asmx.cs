/*
 * Publishes income-session operations as ASMX web methods for SOAP and script callers. Every
 * method is a single pass-through to the static method of the same name on
 * Controller_FinIncomeSession. Arguments are handed over in the order received and results are
 * returned unchanged. The class holds no state, and no string input is parsed or checked here.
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
    public class WebService_FinIncomeSession : System.Web.Services.WebService
    {
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.Fin_IncomeSessionView> GetAllIncomeSession(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.GetAllIncomeSession(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_IncomeSessionView GetIncomeSession(string session_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.GetIncomeSession(session_id, RequestID);
        }
        [WebMethod]
        public string DeleteIncomeSession(string session_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.DeleteIncomeSession(session_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveIncomeSession(string session_id, string user_id, string code, string title, string desc, string acc_code, string seq, string search, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.SaveIncomeSession(session_id, user_id, code, title, desc, acc_code, seq, search, RequestID);
        }

        [WebMethod]
        public string GetAllIncomeSessionDataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.GetAllIncomeSessionDataJSON(RequestID);
        }

        [WebMethod]
        public string GetAllIncomeSessionJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.GetAllIncomeSessionJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.do_single_search(search_text, RequestID);
        }
        [WebMethod]
        public string SearchAllSessionDetailJSON(string RequestID, string searchText)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncomeSession.SearchAllSessionDetailJSON(RequestID, searchText);
        }
    }
}
