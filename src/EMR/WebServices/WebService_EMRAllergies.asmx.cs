/*
 * Exposes allergy record operations as web methods that SOAP and script callers can invoke. Each
 * forwards its arguments unchanged and in order to the static method of the same name on
 * Controller_EMRAllergie and returns that result directly. The class keeps no state, so calls are
 * independent of one another. All validation, storage and lookup belong to the controller.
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
    /// Summary description for WebService_EMRAllergies
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRAllergies : System.Web.Services.WebService
    {
        /// <summary>
        /// Unlike most methods in this service, this one takes only visit_id and sends no RequestID
        /// to the controller.
        /// </summary>
        [WebMethod]
        public List<EMR_AllergyView> GetAllAllergie(string visit_id)
        {
            return Controller_EMRAllergie.GetAllAllergie(visit_id);
        }

        [WebMethod]
        public EMR_AllergyView GetAllergieDetail(string allergie_id,  string RequestID)
        {
            return Controller_EMRAllergie.GetAllergieDetail(allergie_id, RequestID);
        }
        
        [WebMethod]
        public string DeleteAllergie(string allergie_id, string user_id, string RequestID)
        {
            return Controller_EMRAllergie.DeleteAllergie(allergie_id, user_id, RequestID);
        }
            
        /// <summary>
        /// note_on and allergy_type_id arrive as strings. Converting them to a date or number, and
        /// handling empty values, is left to the controller.
        /// </summary>
        [WebMethod]
        public string SaveAllergie(string allergie_id, string user_id, string visit_id, string note_on, string allergy_type_id,
            string allergie,  string RequestID)
        {
            return Controller_EMRAllergie.SaveAllergie(allergie_id, user_id, visit_id, note_on, allergy_type_id, 
                allergie,  RequestID);
        }
        
        /// <summary>
        /// Like GetAllAllergie, this takes visit_id alone, while GetAllAllergiesDataJSONbyVisitID
        /// sends both visit_id and RequestID to a separate controller method.
        /// </summary>
        [WebMethod]
        public string GetAllAllergieDataJSON(string visit_id)
        {
            return Controller_EMRAllergie.GetAllAllergieDataJSON(visit_id);
        }

        [WebMethod]
        public string GetAllAllergieJSON(string RequestID)
        {
            return Controller_EMRAllergie.GetAllAllergieJSON(RequestID);
        }

        /*************Search function**************/
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRAllergie.do_single_search(search_text, RequestID);
        }
        /*************End search function********/ 


        [WebMethod]
        public string GetAllAllergiesDataJSONbyVisitID(string visit_id, string RequestID)
        {
            return Controller_EMRAllergie.GetAllAllergiesDataJSONbyVisitID(visit_id, RequestID);
        }

        /// <summary>
        /// Takes the same two arguments as GetAllAllergiesDataJSONbyVisitID but calls a different
        /// controller method, so the two can return different content.
        /// </summary>
        [WebMethod]
        public string GetAllergiesDataforMedicalRecord(string visit_id, string RequestID)
        {
            return Controller_EMRAllergie.GetAllergiesDataforMedicalRecord(visit_id, RequestID);
        }
        
    }
}
