/*
 * Publishes save, list and delete calls for patient alternative names as script-callable web
 * methods. Each forwards its string arguments unchanged to a static method on
 * Controller_EMR_Patient_OtherName and returns the controller's string. No state is held between
 * calls.
 */
using BRARETRO.Modules.EMR.Controllers;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Patient_OtherName
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Patient_OtherName : System.Web.Services.WebService
    {
        /// <summary>
        /// All name parts and aliastype are forwarded as strings in the order declared, with
        /// patient_otherName_id first.
        /// </summary>
        [WebMethod]
        public string SavePatientOtherName(string patient_otherName_id, string user_id, string patient_id, string aliastype, string f_name, string m_name, string l_name, string title, string RequestID)
        {
            return Controller_EMR_Patient_OtherName.SavePatientOtherName(patient_otherName_id, user_id, patient_id, aliastype, f_name, m_name, l_name, title, RequestID);
        }

        [WebMethod]
        public string GetAllPatientOtherNameDataJSONbyPatientID(string patient_id, string RequestID)
        {
            // Returns JSON text from the controller, which script callers receive as a string and
            // parse themselves.
            return Controller_EMR_Patient_OtherName.GetAllPatientOtherNameDataJSONbyPatientID(patient_id, RequestID);
        }

        /// <summary>
        /// Forwards patient_id as the delete key along with user_id. The controller decides what
        /// that id selects.
        /// </summary>
        [WebMethod]
        public string DeletePatientOtherName(string patient_id, string user_id, string RequestID)
        {
            return Controller_EMR_Patient_OtherName.DeletePatientOtherName(patient_id, user_id, RequestID);
        }


    }
}
