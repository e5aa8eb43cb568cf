/*
 * Publishes operator master data as ASMX web methods that SOAP clients and, through ScriptService,
 * browser script can call. Each method hands its string arguments, RequestID included, unchanged
 * to the same-named static method on Controller_MstOperator and returns that result; nothing is
 * parsed, checked or cached here. The class pairs typed get, save and delete calls with
 * JSON-string listing and search methods.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstOperator
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstOperator : System.Web.Services.WebService
    {

        [WebMethod]
        public List<Mst_OperatorView> GetAllOperator(string RequestID)
        {
            List<Mst_OperatorView> All_OperatorView = Controller_MstOperator.GetAllOperator( RequestID);
            return All_OperatorView;
        }
        [WebMethod]
        public Mst_OperatorView GetOperator(string operator_id, string RequestID)
        {
            Mst_OperatorView Get_OperatorView = Controller_MstOperator.GetOperator(operator_id,RequestID);
            return Get_OperatorView;
        }
        /// <summary>
        /// Takes no user_id, so only operator_id and RequestID reach the controller.
        /// </summary>
        [WebMethod]
        public string DeleteOperator(string operator_id, string RequestID)
        {
            return Controller_MstOperator.DeleteOperator(operator_id, RequestID);
        }
        /// <summary>
        /// All fourteen parameters, status and gender included, are strings forwarded in declared
        /// order, so a change to the field list must be made here and in the controller together.
        /// </summary>
        [WebMethod]
        public string SaveOperator(string operator_id, string opt_code,string opt_type, string opt_name, string email, string status, string contact, string emergency_contact, string address, string title, string speciality, string qualification ,string gender,string RequestID)
        {

            string save_result = Controller_MstOperator.SaveOperator(operator_id, opt_code,opt_type, opt_name, email, status, contact, emergency_contact, address, title, speciality, qualification, gender, RequestID);
            
            return save_result;
        }

        [WebMethod]
        public string GetAllOperatorDataJSON(string RequestID)
        {
            var return_str = Controller_MstOperator.GetAllOperatorDataJSON(RequestID);
            return return_str;
        }

        /// <summary>
        /// Takes search_period before search_date, the reverse of the location and item group
        /// services, and forwards them in that order; a caller passing these by position instead of
        /// by name would get them swapped.
        /// </summary>
        [WebMethod]
        public string GetAllOperatorJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            var return_str = Controller_MstOperator.GetAllOperatorJSON(RequestID, from_date, to_date, search_period, search_date);
            return return_str;
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstOperator.do_single_search(search_text, RequestID);
            return return_str;
        }
    }
}
