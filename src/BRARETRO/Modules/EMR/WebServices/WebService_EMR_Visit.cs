/*
 * Serves visit records and related lookups through an ASMX service for SOAP and script callers.
 * Most web methods forward their arguments unchanged to Controller_EMRVisit. Four of them route
 * instead to ControllerSSBAPICall, and GetAllVisitDataJSONData goes through another method of this
 * class. The class keeps no fields, so each call stands alone. Most results are strings passed
 * through untouched, while GetAllVisit and GetVisitDetail return view objects that the framework
 * serializes itself.
 */
using Newtonsoft.Json;
using RestSharp;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Visit
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Visit : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_VisitView> GetAllVisit(string RequestID)
        {

            return Controller_EMRVisit.GetAllVisit(RequestID);
        }

        /// <summary>
        /// Returns a typed EMR_VisitForAllDataView for a visit. GetVisitDetailForVisitRecord below
        /// takes the same two arguments but returns the controller's string instead.
        /// </summary>
        [WebMethod]
        public EMR_VisitForAllDataView GetVisitDetail(string visit_id, string RequestID)
        {
            return Controller_EMRVisit.GetVisitDetail(visit_id, RequestID);
        }

        [WebMethod]
        public string GetVisitDetailForVisitRecord(string visit_id, string RequestID)
        {
            return Controller_EMRVisit.GetVisitDetailForVisitRecord(visit_id, RequestID);
        }

        [WebMethod]
        public string DeleteVisit(string visit_id, string user_id, string RequestID)
        {
            return Controller_EMRVisit.DeleteVisit(visit_id, user_id, RequestID);
        }

        /// <summary>
        /// Sixteen string arguments are forwarded in this order, with the primary, secondary and
        /// tertiary speciality ids side by side before the visit, service and procedure types.
        /// Since all of them are strings, any reordering compiles and silently stores values in the
        /// wrong fields. Dates such as visit_on are not parsed here.
        /// </summary>
        [WebMethod]
        public string SaveVisit(string visit_id, string user_id, string patient_id, string visit_on, string visit_no, string remark, string status, string location_id, string doctor_id, string special_id,
            string sec_special_id, string ter_special_id, string visit_type, string service_type, string procedure_type, string RequestID

            )

        {
            return Controller_EMRVisit.SaveVisit(visit_id, user_id, patient_id, visit_on, visit_no, remark, status, location_id, doctor_id, special_id, sec_special_id, ter_special_id, visit_type, service_type, procedure_type, RequestID);
        }

        [WebMethod]
        public string GetAllVisitDataJSON(string RequestID, string searchText)
        {
            return Controller_EMRVisit.GetAllVisitDataJSON( RequestID, searchText);
        }
        /// <summary>
        /// Calls this class's own GetAllVisitDataJSON with the literal "ALL" as searchText, rather
        /// than calling the controller directly. With RequestID "r1", it becomes
        /// GetAllVisitDataJSON("r1", "ALL"), then Controller_EMRVisit.GetAllVisitDataJSON("r1",
        /// "ALL"). A change to the wrapper above therefore affects this method too.
        /// </summary>
        [WebMethod]
        public string GetAllVisitDataJSONData(string RequestID)
        {
            return GetAllVisitDataJSON(RequestID, "ALL"); ;
        }

        /// <summary>
        /// Passes a from/to range plus search_date and search_period as raw text. How these four
        /// combine is left to the controller.
        /// </summary>
        [WebMethod]
        public string GetAllVisitJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRVisit.GetAllVisitJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public string GetAllVisitJSONBySearch(string RequestID, string search)
        {
            return Controller_EMRVisit.GetAllVisitJSONBySearch(RequestID, search);
        }

        [WebMethod]
        public string GetVisitCountDashboard(string RequestID, string from_date, string to_date)
        {
            return Controller_EMRVisit.GetVisitCountDashboard(RequestID, from_date,to_date);
        }

        /// <summary>
        /// Same arguments as GetAllVisitJSON, plus officeID last, routed to a separate controller
        /// method.
        /// </summary>
        [WebMethod]
        public string GetAllVisitJSONHAS14(string RequestID, string from_date, string to_date, string search_date, string search_period, string officeID)
        {
            return Controller_EMRVisit.GetAllVisitJSONHAS14(RequestID, from_date, to_date, search_date, search_period, officeID);
        }

        [WebMethod]
        public string GetVisitDailyDataJSON(string startdate, string enddate, string visit_status, string RequestID)
        {
            return Controller_EMRVisit.GetVisitDailyDataJSON(startdate, enddate, visit_status, RequestID);
        }

        [WebMethod]
        public string GetVisitDailyDataJSONByStation(string startdate, string enddate, string visit_status, string Clinic_id, string RequestID)
        {
            return Controller_EMRVisit.GetVisitDailyDataJSONByStation(startdate, enddate, visit_status, Clinic_id, RequestID);
        }

        /// <summary>
        /// Adds ItemType to the station-level daily filter (dates, visit_status, Clinic_id), with
        /// RequestID always last.
        /// </summary>
        [WebMethod]
        public string GetVisitOrderItem(string startdate, string enddate, string visit_status, string Clinic_id, string ItemType, string RequestID)
        {
            return Controller_EMRVisit.GetVisitOrderItem(startdate, enddate, visit_status, Clinic_id, ItemType, RequestID);
        }

        [WebMethod]
        public string GetAllVisitDailyJSONByStation(string startdate, string enddate, string visit_status, string RequestID)
        {
            return Controller_EMRVisit.GetAllVisitDailyJSONByStation(startdate, enddate, visit_status, RequestID);
        }

        /// <summary>
        /// Takes one visit_date instead of a start/end pair, unlike the daily methods above.
        /// </summary>
        [WebMethod]
        public string GetAllVisitDailyJSON(string visit_date, string visit_status, string RequestID)
        {
            return Controller_EMRVisit.GetAllVisitDailyJSON(visit_date, visit_status, RequestID);
        }




        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRVisit.do_single_search(search_text, RequestID);
        }


        /// <summary>
        /// Takes only visitID and, unlike every other method here, passes no RequestID.
        /// </summary>
        [WebMethod]
        public string GetMedicalCertificate(string visitID)
        {
            return Controller_EMRVisit.GetMedicalCertificate(visitID);
        }

        /// <summary>
        /// Forwards the three speciality ids together with status. The controller is handed all of
        /// them at once for one visit.
        /// </summary>
        [WebMethod]
        public string UpdateSpecialityOfVisit(string visit_id, string speciality_id, string sec_speciality_id, string ter_speciality_id, string status, string RequestID)
        {
            return Controller_EMRVisit.UpdateSpecialityOfVisit(visit_id, speciality_id, sec_speciality_id, ter_speciality_id, status, RequestID);
        }

        [WebMethod]
        public string UpdateDoctorVisit(string visit_id,string doctor_id, string RequestID)
        {
            return Controller_EMRVisit.UpdateDoctorVisit(visit_id, doctor_id, RequestID);
        }
        /// <summary>
        /// Check_Letters takes the visit id and RequestID and returns the controller's string
        /// unchanged.
        /// </summary>
        [WebMethod]
        public string Check_Letters(string visit_id, string RequestID)
        {
            return Controller_EMRVisit.Check_Letters(visit_id, RequestID);
        }
        /// <summary>
        /// From here through getZALVADOREmployeeCTBData, calls go to ControllerSSBAPICall instead
        /// of Controller_EMRVisit. The parameter is spelled SSNO here and SSNNo below, and script
        /// callers must use each spelling exactly.
        /// </summary>
        [WebMethod]
        public string getZALVADOREmployeeData(string SSNO, string RequestID)
        {
            return ControllerSSBAPICall.getZALVADOREmployeeData(SSNO, RequestID);
        }
        [WebMethod]
        public string GetallRegion(string RequestID)
        {
            return ControllerSSBAPICall.GetallRegion(RequestID);
        }
        [WebMethod]
        public string GetallTownship(string RequestID)
        {
            return ControllerSSBAPICall.GetallTownship(RequestID);
        }
        [WebMethod]
        public string getZALVADOREmployeeCTBData(string SSNNo, string RequestID)
        {
            return ControllerSSBAPICall.getZALVADOREmployeeCTBData(SSNNo, RequestID);

        }

        /// <summary>
        /// The order is visit_id, then followup_visit_id. Swapping them still compiles, because
        /// both are strings.
        /// </summary>
        [WebMethod]
        public string DoFollowUp(string visit_id, string followup_visit_id, string RequestID)
        {
            return Controller_EMRVisit.DoFollowUp(visit_id, followup_visit_id, RequestID);
        }

        [WebMethod]
        public string GetMonthlyVisitSummarybyClinicType(string from_date, string to_date, string RequestID)
        {
            return Controller_EMRVisit.GetMonthlyVisitSummarybyClinicType(from_date, to_date, RequestID);
        }
        /// <summary>
        /// Uses the same from_date, to_date, RequestID order as the monthly summary above,
        /// forwarded to its own controller method.
        /// </summary>
        [WebMethod]
        public string GetMonthlyBirthServicesVisitList(string from_date, string to_date, string RequestID)
        {
            return Controller_EMRVisit.GetMonthlyBirthServicesVisitList(from_date, to_date, RequestID);
        }
    }
}
