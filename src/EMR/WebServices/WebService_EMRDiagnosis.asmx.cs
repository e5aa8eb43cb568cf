/*
 * Exposes diagnosis notes to SOAP and script callers as web methods. Each hands its strings,
 * unchanged and in declared order, to the static method of the same name on
 * Controller_EMRDiagnosis and returns the result as given. The class holds no state, so any method
 * can be called on its own. Validation, persistence and searching are all done by the controller.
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
    /// Summary description for WebService_EMRDiagnosis
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRDiagnosis : System.Web.Services.WebService
    {
        /// <summary>
        /// The framework serializes the list of EMR_DiagnosisView objects directly, and only
        /// visit_id is passed, with no RequestID.
        /// </summary>
        [WebMethod]
        public List<EMR_DiagnosisView> GetAllDiagnosis(string visit_id)
        {
            return Controller_EMRDiagnosis.GetAllDiagnosis(visit_id);
        }

        [WebMethod]
        public EMR_DiagnosisView GetDiagnosisDetail(string diagnosis_id,  string RequestID)
        {
            return Controller_EMRDiagnosis.GetDiagnosisDetail(diagnosis_id, RequestID);
        }
        
        [WebMethod]
        public string DeleteDiagnosis(string diagnosis_id, string user_id, string RequestID)
        {
            return Controller_EMRDiagnosis.DeleteDiagnosis(diagnosis_id, user_id, RequestID);
        }
            
        /// <summary>
        /// diagnosis_id, user_id, visit_id, note_on and note all stay strings here. note_on is not
        /// parsed as a date at this layer, so malformed values reach the controller as sent.
        /// </summary>
        [WebMethod]
        public string SaveDiagnosis(string diagnosis_id, string user_id, string visit_id, string note_on,  string note,  string RequestID)
        {
            return Controller_EMRDiagnosis.SaveDiagnosis(diagnosis_id, user_id, visit_id, note_on,  note,  RequestID);
        }
        
        [WebMethod]
        public string GetAllDiagnosisDataJSON(string visit_id)
        {
            return Controller_EMRDiagnosis.GetAllDiagnosisDataJSON(visit_id);
        }

        /// <summary>
        /// Takes only RequestID and no visit_id, unlike GetAllDiagnosisDataJSON, which takes only
        /// visit_id.
        /// </summary>
        [WebMethod]
        public string GetAllDiagnosisJSON(string RequestID)
        {
            return Controller_EMRDiagnosis.GetAllDiagnosisJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRDiagnosis.do_single_search(search_text, RequestID);
        }
        /*************End search function********/ 


        [WebMethod]
        public string GetAllDiagnosisDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRDiagnosis.GetAllDiagnosisDataJSONbyVisitID(visit_id, RequestID);
        }
        
    }
}
