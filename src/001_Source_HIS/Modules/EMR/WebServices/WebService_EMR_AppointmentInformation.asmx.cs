/*
 * Offers appointment save, delete and lookup as web methods callable from browser script. Each
 * passes its arguments straight to the same-named static method on
 * Controller_EMR_AppointmentInformation. The class holds no fields, so calls are independent and
 * may arrive in any order.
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
    public class WebService_EMR_AppointmentInformation : System.Web.Services.WebService
    {
        /// <summary>
        /// All twenty values, dates and times included, arrive as raw strings and are forwarded by
        /// position. Since every parameter is a string, swapped arguments would compile without
        /// error, so the order must track the controller.
        /// </summary>
        [WebMethod]
        public string SaveAppointment(string appointment_id,string ScheduleNo,string scheduleInfo_id, string Station_ID,
                                     string doctor_id, string speciallityID, string create_date, string app_date
                                    , string app_time,string patient_name, string status,string ssno, string remainder, string gender,
                                    string age,string contactNo, string email, string address, string description, string RequestID)
        {
            return Controller_EMR_AppointmentInformation.SaveAppointment(appointment_id,ScheduleNo,scheduleInfo_id, Station_ID, doctor_id, speciallityID, create_date,app_date
                                              , app_time, patient_name, status,ssno,remainder,gender,age
                                              ,contactNo,email,address,description, RequestID);
        }

        [WebMethod]
        public string DeleteAppointment(string appointment_id,string user_id, string RequestID)
        {
            return Controller_EMR_AppointmentInformation.DeleteAppointment(appointment_id,user_id,RequestID);
        }

        /// <summary>
        /// The returned EMR_AppointmentView is serialized by the web service runtime. The other
        /// methods return a string that script clients receive as one string value and must parse
        /// themselves.
        /// </summary>
        [WebMethod]
        public EMR_AppointmentView GetAppointmentDetail(string appointment_id,  string RequestID)
        {
            return Controller_EMR_AppointmentInformation.GetAppointmentDetail(appointment_id, RequestID);
        }

        [WebMethod]
        public string GetAllAppointmentJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_AppointmentInformation.GetAllAppointmentJSON(RequestID, from_date, to_date, search_period);
        }
    }
}
