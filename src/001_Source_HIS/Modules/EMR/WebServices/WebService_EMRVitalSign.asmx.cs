/*
 * Exposes vital-sign operations as web methods that browser script can call. Each method hands its
 * string arguments, unchanged and in the same order, to the same-named static method on
 * Controller_EMRVitalSign and returns that result. The class keeps no state and enforces no call
 * order, and RequestID is forwarded on every call.
 */
using System.Web.Services;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    // [!] See https://go.microsoft.com/fwlink/?linkid=2348269 [!]
    [WebServiceAttribute(Namespace = "http://tempuri.org/")]
    // แจ้งค่าเพื่อให้ Basic profile 1.1
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRVitalSign : System.Web.Services.WebService
    {
        /// <summary>
        /// The return is an object type, which the ASMX runtime serializes itself: JSON for script
        /// callers and XML for SOAP callers. The string-returning methods instead hand back text
        /// already built by the controller.
        /// </summary>
        [WebMethod]
        public EMR_VitalSignForAllDataView GetVitalSign(string sign_id, string RequestID)
        {
            return Controller_EMRVitalSign.GetVitalSign(sign_id, RequestID);
        }

        [WebMethod]
        public string DeleteVitalSign(string sign_id, string RequestID)
        {
            return Controller_EMRVitalSign.DeleteVitalSign(sign_id, RequestID);
        }

        /// <summary>
        /// All 23 arguments are strings passed by position. Because they share one type, a
        /// reordering would still compile but store values under the wrong fields, so this order
        /// must match the controller signature.
        /// </summary>
        [WebMethod]
        public string SaveVitalSign(string sign_id, string visit_id, string weight, string height,
                                    string bmi, string bsa, string temperature, string pulse,
                                    string respiratory, string systolic, string diastolic, string waist,
                                    string oxygen, string pain, string status, string vital_date, string short_index, string map, string pulse_pressure, string type, string ft, string ind, string RequestID)
        {
            return Controller_EMRVitalSign.SaveVitalSign(sign_id, visit_id, weight, height, bmi, bsa, temperature, pulse, respiratory, systolic, diastolic, waist, oxygen, pain, status
                , vital_date, short_index, map, pulse_pressure, type, ft, ind, RequestID);
        }

        /// <summary>
        /// Script callers bind arguments by parameter name, so renaming these breaks clients even
        /// though the forwarded order stays the same.
        /// </summary>
        [WebMethod]
        public string GetAllVitalJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRVitalSign.GetAllVitalJSON(RequestID,from_date,to_date, search_date, search_period);
        }
        [WebMethod]
        public string GetAllVitalJSONByVisitNo(string RequestID, string visit_id)
        {
            return Controller_EMRVitalSign.GetAllVitalJSONByVisitNo(RequestID, visit_id);
        }

        [WebMethod]
        public EMR_VitalSignView GetVitalJSONByVisitNo(string RequestID, string visit_id)
        {
            return Controller_EMRVitalSign.GetVitalJSONByVisitNo(RequestID, visit_id);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRVitalSign.do_single_search(search_text, RequestID);
        }
    }
}
