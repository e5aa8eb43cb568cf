/*
 * Publishes finance income operations as ASMX web methods for SOAP and script callers. Each method
 * forwards its arguments unchanged to the static method of the same name on Controller_FinIncome
 * and returns the result directly. The class has two C# overloads of GetAllIncomeJSON, which ASMX
 * tells apart only through an explicit message name. No state is kept between calls.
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
    public class WebService_FinIncome : System.Web.Services.WebService
    {

        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.Fin_IncomeView> GetAllIncome(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetAllIncome(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.Fin_IncomeView GetIncome(string income_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetIncome(income_id, RequestID);
        }
        [WebMethod]
        public string DeleteIncome(string income_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.DeleteIncome(income_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveIncome(string income_id, string user_id, string code, string income_on, string desc, string income_no, string session_id, string operator_id, string customer_id, string supplier_id, string status, string note, string seq, string key, string amount, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.SaveIncome(income_id, user_id, code, income_on, desc, income_no, session_id, operator_id, customer_id, supplier_id, status, note, seq, key, amount, RequestID);
        }

        [WebMethod]
        public string GetAllIncomeDataJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetAllIncomeDataJSON(RequestID);
        }

        /// <summary>
        /// ASMX needs a distinct message name for each web method, and C# overloads share one name.
        /// This attribute gives the one-argument overload the wire name GetAllIncomeJSONAll, so
        /// callers must use that name to reach it.
        /// </summary>
        [WebMethod(MessageName = "GetAllIncomeJSONAll")]
        public string GetAllIncomeJSON(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetAllIncomeJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.do_single_search(search_text, RequestID);
        }
        [WebMethod]
        public string GetAllIncomeJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetAllIncomeJSON(RequestID, from_date, to_date, search_date, search_period);
        }
        [WebMethod]
        public string GetAllIncomeBySessionJSON(string RequestID, string from_date, string to_date, string session)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_FinIncome.GetAllIncomeBySessionJSON(RequestID, from_date, to_date, session);
        }
    }
}
