/*
 * Publishes patient detail operations through an ASMX service. These cover registration save and
 * delete, full and filtered listings, single-text search, NRC state lookups, history reports and
 * letter data. Every web method forwards its strings unchanged to the matching static method on
 * Controller_EMRPatientDetail and returns the result; the class holds no state between calls.
 * Typed results are serialized by the framework, and string results are sent as the controller
 * returns them. Script callers bind JSON fields to parameters by name.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_PatientDetail
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_PatientDetail : System.Web.Services.WebService
    {
        #region """For EMR PatientDetail"""
        /// <summary>
        /// The controller's full list is returned with no paging here, so its size grows with the
        /// stored records.
        /// </summary>
        [WebMethod]
        //Get
        public List<EMR_PatientDetailView> GetAllPatientDetail(string RequestID)
        {
            return Controller_EMRPatientDetail.GetAllPatientDetail(RequestID);
        }

        //Get Patient Detail By ID
        [WebMethod]
        public EMR_PatientDetailView GetPatientDetail(string patient_id, string RequestID)
        {
            return Controller_EMRPatientDetail.GetPatientDetail(patient_id, RequestID);
        }

        //Delete
        [WebMethod]
        public string DeletePatientDetail(string patient_id,string user_id, string RequestID)
        {
            // user_id is forwarded alongside patient_id, and whatever it is used for is handled in
            // the controller.
            return Controller_EMRPatientDetail.DeletePatientDetail(patient_id,user_id,RequestID);
        }

        /// <summary>
        /// This method takes no arguments and no RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllNrcStateNumberJSON()
        {
            return Controller_EMRPatientDetail.GetAllNrcStateNumberJSON();
        }

        /// <summary>
        /// Only nrc_state_code is forwarded, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetNrcStateNameByNrcStateCodeJSON(string nrc_state_code)
        {
            return Controller_EMRPatientDetail.GetNrcStateNameByNrcStateCodeJSON(nrc_state_code);
        }

        /// <summary>
        /// Every field of the registration form arrives as a separate string, including flags such
        /// as IsVip and IsAnony and the date parts dob_dd, dob_mm and dob_yyyy. None of them is
        /// parsed or validated here.
        /// </summary>
        [WebMethod]
        //Save
        public string SavePatientDetail(string patient_id,string user_id, string patient_no,string perSSI_no,
            string mrd_type,string f_name, string m_name, string l_name, string guardian, 
            string gender, string DOB, string IsDOBapproxi, string buddish_date, string dob_dd, string dob_mm, string dob_yyyy,
            string IsVip,string vip_patient_type, string IsAnony, string title, string blood, string IDType, string nation, 
            string language, string IsInter_req, string occupation, string patientType, string religion,string addressNo, 
            string building,string lane, string road, string area,string township, string district,string district_edit, 
            string state,string country,string c_code,string residential_ph,string phone, string email,string receive_new, 
            string national_id,string active_from, string active_to,string reg_on, string reg_by, string location_id, string reg_status, string insurance_id,
            string father_name, string establishment,string establishment_address, string employer_ph, string employer_code
            , string isRetire, string RequestID)
        {
            // The fifty-seven arguments are passed positionally in the controller's exact order.
            // Because all are strings, inserting or swapping one, for example district and
            // district_edit, compiles cleanly but shifts every later value into the wrong field.
            return Controller_EMRPatientDetail.SavePatientDetail(patient_id, user_id, patient_no, perSSI_no,
            mrd_type, f_name, m_name, l_name, guardian,
            gender, DOB, IsDOBapproxi, buddish_date, dob_dd, dob_mm, dob_yyyy,
            IsVip, vip_patient_type, IsAnony, title, blood, IDType, nation,
            language, IsInter_req, occupation, patientType, religion, addressNo,
            building, lane, road, area, township, district, district_edit,
            state, country, c_code, residential_ph, phone, email, receive_new,
             national_id, active_from, active_to, reg_on, reg_by, location_id, reg_status, insurance_id, father_name,
             establishment, establishment_address, employer_ph, employer_code, isRetire, RequestID);
        }

        [WebMethod]
        //Get All Patient Detail Data
        public string GetAllPatientDetailDataJSON(string RequestID)
        {
            return Controller_EMRPatientDetail.GetAllPatientDetailDataJSON(RequestID);
        }

        /// <summary>
        /// This method differs from SearchAllPatientDetailJSON below by adding the date filters,
        /// from_date, to_date, search_date and search_period, to searchText.
        /// </summary>
        [WebMethod]
        public string GetAllPatientDetailJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRPatientDetail.GetAllPatientDetailJSON(RequestID, searchText, from_date, to_date, search_date, search_period);
        }
        [WebMethod]
        public string SearchAllPatientDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMRPatientDetail.SearchAllPatientDetailJSON(RequestID, searchText);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRPatientDetail.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// Both patient_id and visit_id are forwarded without a RequestID.
        /// </summary>
        [WebMethod]
        public string Report_Patient_History(string patient_id, string visit_id)
        {
            return Controller_EMRPatientDetail.Report_Patient_History(patient_id, visit_id);
        }

        /// <summary>
        /// search_all is passed as a string next to the date range, and the controller decides how
        /// it interacts with from_date and to_date.
        /// </summary>
        [WebMethod]
        public string GetPatientHistory(string patientID, string from_date, string to_date, string search_all)
        {
            return Controller_EMRPatientDetail.GetPatientHistory(patientID, from_date, to_date, search_all);
        }

        /// <summary>
        /// This method takes the same four parameters as GetPatientHistory but calls the separate
        /// controller method GetPatientHAS5and6.
        /// </summary>
        [WebMethod]
        public string GetPatientHAS5and6(string patientID, string from_date, string to_date, string search_all)
        {
            return Controller_EMRPatientDetail.GetPatientHAS5and6(patientID, from_date, to_date, search_all);
        }

        /// <summary>
        /// Only letter_id is taken and forwarded here, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetHSA12DataJSON(string letter_id)
        {
            return Controller_EMRPatientDetail.GetHSA12DataJSON(letter_id);
        }
        #endregion
    }
}
