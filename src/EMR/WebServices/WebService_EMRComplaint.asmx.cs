/*
 * Exposes complaint records to SOAP and script callers as web methods. Each passes its string
 * arguments, unchanged and in the same order, to the static method of the same name on
 * Controller_EMRComplaint and returns its result directly. No state is held on the class, so calls
 * can come in any order. Checks and data access belong to the controller.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRComplaint
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRComplaint : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_ComplaintView> GetAllComplaint(string visit_id)
        {
            return Controller_EMRComplaint.GetAllComplaint(visit_id);
        }

        /// <summary>
        /// The framework serializes the returned EMR_ComplaintView for the caller, so public
        /// members added to that type change the shape of the response.
        /// </summary>
        [WebMethod]
        public EMR_ComplaintView GetComplaintDetail(string complaint_id,  string RequestID)
        {
            return Controller_EMRComplaint.GetComplaintDetail(complaint_id, RequestID);
        }
        
        [WebMethod]
        public string DeleteComplaint(string complaint_id, string user_id, string RequestID)
        {
            return Controller_EMRComplaint.DeleteComplaint(complaint_id, user_id, RequestID);
        }
            
        /// <summary>
        /// complaint_on is passed as text. Parsing it and dealing with empty values is up to the
        /// controller.
        /// </summary>
        [WebMethod]
        public string SaveComplaint(string complaint_id, string user_id, string visit_id, string complaint_on,  string desc,  string RequestID)
        {
            return Controller_EMRComplaint.SaveComplaint(complaint_id, user_id, visit_id, complaint_on,  desc,  RequestID);
        }
        
        /// <summary>
        /// Takes visit_id alone and forwards no RequestID, while GetAllComplaintDataJSONbyVisitID
        /// sends both values to its own controller method.
        /// </summary>
        [WebMethod]
        public string GetAllComplaintDataJSON(string visit_id)
        {
            return Controller_EMRComplaint.GetAllComplaintDataJSON(visit_id);
        }

        [WebMethod]
        public string GetAllComplaintJSON(string RequestID)
        {
            return Controller_EMRComplaint.GetAllComplaintJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRComplaint.do_single_search(search_text, RequestID);
        }
        /*************End search function********/ 


        [WebMethod]
        public string GetAllComplaintDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRComplaint.GetAllComplaintDataJSONbyVisitID(visit_id, RequestID);
        }
        
    }
}
