/*
 * Exposes past medical history notes for visits through script-callable web methods. Each passes
 * its strings to a static method of Controller_EMRPastMedicalHistory and returns the result. No
 * state or validation lives here. The list and detail calls return view objects that the framework
 * serializes; the rest return the controller's strings.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRPastMedicalHistory
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRPastMedicalHistory : System.Web.Services.WebService
    {
       

        /// <summary>
        /// The controller's list is returned directly. It is keyed on visit_id only, with no
        /// RequestID.
        /// </summary>
        [WebMethod]
        public List<EMR_PastMedicalHistoryView> GetAllPastMedicalHistory(string visit_id)
        {
            return Controller_EMRPastMedicalHistory.GetAllPastMedicalHistory(visit_id);

        }


        /// <summary>
        /// The detail lookup uses past_history_id rather than the visit.
        /// </summary>
        [WebMethod]
        public EMR_PastMedicalHistoryView GetPastMedicalHistoryDetail(string past_history_id,string RequestID)
        {
            return Controller_EMRPastMedicalHistory.GetPastMedicalHistoryDetail(past_history_id, RequestID);
        }


        [WebMethod]
        public string DeletePastMedicalHistory(string past_history_id, string user_id, string RequestID)
        {
            return Controller_EMRPastMedicalHistory.DeletePastMedicalHistory(past_history_id, user_id, RequestID);
        }

        /// <summary>
        /// note_on and history arrive as strings and are forwarded by position after visit_id. A
        /// date in note_on is passed on unparsed.
        /// </summary>
        [WebMethod]
        public string SavePastMedicalHistory(string past_history_id, string user_id, string visit_id, string note_on, string history, string RequestID)
        {
            return Controller_EMRPastMedicalHistory.SavePastMedicalHistory(past_history_id, user_id, visit_id, note_on, history, RequestID);
        }

        /// <summary>
        /// Takes only visit_id, whereas GetAllPastMedicalHistoryDataJSONbyVisitID below also
        /// forwards RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllPastMedicalHistoryDataJSON(string visit_id)
        {
            return Controller_EMRPastMedicalHistory.GetAllPastMedicalHistoryDataJSON(visit_id);
        }



        /// <summary>
        /// Takes no visit filter, only RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllPastMedicalHistoryJSON(string RequestID)
        {
            return Controller_EMRPastMedicalHistory.GetAllPastMedicalHistoryJSON(RequestID);
        }


     

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRPastMedicalHistory.do_single_search(search_text, RequestID);
        }



        /// <summary>
        /// Keyed on visit_id like GetAllPastMedicalHistoryDataJSON, with RequestID also forwarded.
        /// </summary>
        [WebMethod]
        public string GetAllPastMedicalHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRPastMedicalHistory.GetAllPastMedicalHistoryDataJSONbyVisitID(visit_id, RequestID);
        }


    }
}
