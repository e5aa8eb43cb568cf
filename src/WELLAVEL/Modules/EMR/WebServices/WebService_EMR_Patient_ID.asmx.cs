/*
 * Publishes save, list, delete and lookup calls for patient ID records as script-callable web
 * methods. Each call forwards its string arguments unchanged to a static method on
 * ContController_EMR_Patient_ID and returns that method's string. No state is kept between calls.
 */
using BRARETRO.Modules.EMR.Controllers;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Patient_ID
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Patient_ID : System.Web.Services.WebService
    {
        [WebMethod]
        public string SavePatientID(string patient_ID_id, string user_id, string patient_id, string id_no, string id_type, string active_from, string active_to, string RequestID)
        {
            return ContController_EMR_Patient_ID.SavePatientID(patient_ID_id, user_id, patient_id, id_no, id_type, active_from, active_to, RequestID);
        }

        /// <summary>
        /// The argument is named visit_id and is forwarded as the controller's first argument, so
        /// clients must send a key named visit_id.
        /// </summary>
        [WebMethod]
        public string GetAllPatientIDDataJSONbyPatientID(string visit_id, string RequestID)
        {
            return ContController_EMR_Patient_ID.GetAllPatientIDDataJSONbyPatientID(visit_id, RequestID);
        }

        [WebMethod]
        public string DeletePatientID(string patient_id, string user_id, string RequestID)
        {
            // Forwards patient_id, user_id and RequestID in that order. The controller decides
            // which row patient_id selects.
            return ContController_EMR_Patient_ID.DeletePatientID(patient_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetPatientInfoByPatientNo(string PatientNo, string RequestID, string LocationID)
        {
            // The only method here that takes a LocationID, which is forwarded after RequestID.
            return ContController_EMR_Patient_ID.GetPatientInfoByPatientNo(PatientNo, RequestID, LocationID);
        }


    }
}
