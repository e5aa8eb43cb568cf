/*
 * Exposes social history notes for visits through script-callable web methods that forward string
 * arguments to static methods of Controller_EMRSocialHistory. Results come back unchanged. Lists
 * and details are serialized view objects, while save, delete, listing and search return strings.
 * Nothing is stored or validated here.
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
    /// Summary description for WebService_EMRSocialHistory
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRSocialHistory : System.Web.Services.WebService
    {
       

        /// <summary>
        /// Returns the controller's list directly, keyed on visit_id only.
        /// </summary>
        [WebMethod]
        public List<EMR_SocialHistoryView> GetAllSocialHistory(string visit_id)
        {
            return Controller_EMRSocialHistory.GetAllSocialHistory(visit_id);

        }


        /// <summary>
        /// Looks up a single note by social_history_id and forwards RequestID.
        /// </summary>
        [WebMethod]
        public EMR_SocialHistoryView GetSocialHistoryDetail(string social_history_id,string RequestID)
        {
            return Controller_EMRSocialHistory.GetSocialHistoryDetail(social_history_id, RequestID);
        }


        [WebMethod]
        public string DeleteSocialHistory(string social_history_id, string user_id, string RequestID)
        {
            return Controller_EMRSocialHistory.DeleteSocialHistory(social_history_id, user_id, RequestID);
        }

        /// <summary>
        /// note_on and social_history stay strings and are forwarded after visit_id in this order.
        /// Swapping them would compile without complaint.
        /// </summary>
        [WebMethod]
        public string SaveSocialHistory(string social_history_id, string user_id, string visit_id, string note_on, string social_history, string RequestID)
        {
            return Controller_EMRSocialHistory.SaveSocialHistory(social_history_id, user_id, visit_id, note_on, social_history, RequestID);
        }

        /// <summary>
        /// Takes only visit_id, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllSocialHistoryDataJSON(string visit_id)
        {
            return Controller_EMRSocialHistory.GetAllSocialHistoryDataJSON(visit_id);
        }



        /// <summary>
        /// Takes no visit filter, only RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllSocialHistoryJSON(string RequestID)
        {
            return Controller_EMRSocialHistory.GetAllSocialHistoryJSON(RequestID);
        }


     

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRSocialHistory.do_single_search(search_text, RequestID);
        }



        /// <summary>
        /// The same visit_id key as GetAllSocialHistoryDataJSON, with RequestID also forwarded.
        /// </summary>
        [WebMethod]
        public string GetAllSocialHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRSocialHistory.GetAllSocialHistoryDataJSONbyVisitID(visit_id, RequestID);
        }


    }
}
