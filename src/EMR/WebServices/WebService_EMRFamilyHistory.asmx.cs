/*
 * Exposes family history entries to SOAP and script callers as web methods. Each forwards its
 * strings unchanged and in the same order to the static method of the same name on
 * Controller_EMRFamilyHistory and returns whatever that method gives back. The class has no
 * fields, so no call depends on an earlier one. Every check, lookup and write lives in the
 * controller.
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
    /// Summary description for WebService_EMRFamilyHistory
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRFamilyHistory : System.Web.Services.WebService
    {
        /// <summary>
        /// Only visit_id is taken here, and the framework serializes the resulting list of
        /// EMR_FamilyHistoryView objects without change.
        /// </summary>
        [WebMethod]
        public List<EMR_FamilyHistoryView> GetAllFamilyHistory(string visit_id)
        {
            return Controller_EMRFamilyHistory.GetAllFamilyHistory(visit_id);
        }

        [WebMethod]
        public EMR_FamilyHistoryView GetFamilyHistoryDetail(string fam_history_id,  string RequestID)
        {
            return Controller_EMRFamilyHistory.GetFamilyHistoryDetail(fam_history_id, RequestID);
        }
        
        [WebMethod]
        public string DeleteFamilyHistory(string fam_history_id, string user_id, string RequestID)
        {
            return Controller_EMRFamilyHistory.DeleteFamilyHistory(fam_history_id, user_id, RequestID);
        }
            
        /// <summary>
        /// fam_history_id comes first and fam_history last before RequestID. All six are strings,
        /// so a reordered call to the controller would still compile; keep the positions aligned
        /// with its signature.
        /// </summary>
        [WebMethod]
        public string SaveFamilyHistory(string fam_history_id, string user_id, string visit_id, string note_on, string fam_history, string RequestID)
        {
            return Controller_EMRFamilyHistory.SaveFamilyHistory(fam_history_id, user_id, visit_id, note_on, fam_history, RequestID);
        }
        
        [WebMethod]
        public string GetAllFamilyHistoryDataJSON(string visit_id)
        {
            return Controller_EMRFamilyHistory.GetAllFamilyHistoryDataJSON(visit_id);
        }

        /// <summary>
        /// Takes RequestID alone, in contrast to GetAllFamilyHistoryDataJSON just above, which
        /// takes only visit_id.
        /// </summary>
        [WebMethod]
        public string GetAllFamilyHistoryJSON(string RequestID)
        {
            return Controller_EMRFamilyHistory.GetAllFamilyHistoryJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRFamilyHistory.do_single_search(search_text, RequestID);
        }
        /*************End search function********/ 


        [WebMethod]
        public string GetAllFamilyHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            // Sends both visit_id and RequestID to its own controller method rather than reusing
            // GetAllFamilyHistoryDataJSON.
            return Controller_EMRFamilyHistory.GetAllFamilyHistoryDataJSONbyVisitID(visit_id, RequestID);
        }
        
    }
}
