/*
 * Publishes doctor records as ASMX web methods that SOAP clients and, through ScriptService,
 * browser script can call. Each method is a stateless pass-through: it forwards its string
 * arguments, RequestID included, to the same-named static method on Controller_MstDoctor and
 * returns the controller's result unchanged. No argument is parsed or checked here, so dates,
 * numbers and identifiers reach the controller exactly as the client sent them. The methods fall
 * into typed get/save/delete calls and a larger group of search and listing calls that return
 * ready-built JSON strings.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for MstDoctor
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstDoctor : System.Web.Services.WebService
    {

        /// <summary>
        /// Returns a list of Mst_DoctorView objects that the ASMX layer serializes itself, unlike
        /// the JSON-string methods below, whose text comes straight from the controller.
        /// </summary>
        [WebMethod]
        public List<Mst_DoctorView> GetAllDoctor(string RequestID)
        {
            List<Mst_DoctorView> All_DoctorView = Controller_MstDoctor.GetAllDoctor( RequestID);
            return All_DoctorView;
        }
        [WebMethod]
        public Mst_DoctorView GetDoctor(string doctor_id, string RequestID)
        {
            Mst_DoctorView Get_DoctorView = Controller_MstDoctor.GetDoctor(doctor_id,RequestID);
            return Get_DoctorView;
        }
        /// <summary>
        /// Carries user_id next to doctor_id, so the controller receives both the record to delete
        /// and the acting user.
        /// </summary>
        [WebMethod]
        public string DeleteDoctor(string doctor_id,string user_id, string RequestID)
        {
            return  Controller_MstDoctor.DeleteDoctor(doctor_id,user_id, RequestID);
        }
        /// <summary>
        /// Forwards all nineteen string parameters in the order they are declared, so adding,
        /// removing or reordering a field means changing this signature and the controller call
        /// together. DOB and license_expired_date stay unparsed strings at this point.
        /// </summary>
        [WebMethod]
        public string SaveDoctor(string doctor_id, string user_id, string doctor_name, string doctor_eng , string doctor_no, string DOB, string contact, string emer_contact, string address, string email, string title, string speciality, string qualification ,string gender,string type,string remark,string medical_no,string license_expired_date,string RequestID)
        {
            string save_result = Controller_MstDoctor.SaveDoctor(doctor_id, user_id, doctor_name,doctor_eng , doctor_no, DOB, contact  , emer_contact , address , email , title, speciality , qualification,gender,type,remark,medical_no,license_expired_date, RequestID);
            return save_result;
        }

        [WebMethod]
        public string GetAllDoctorDataJSON(string RequestID)
        {
            var return_str = Controller_MstDoctor.GetAllDoctorDataJSON(RequestID);
            return return_str;
        }

        /// <summary>
        /// Passes searchText as the second argument after RequestID; the specialities lookup below
        /// uses the same argument order.
        /// </summary>
        [WebMethod]
        public string GetAllDoctorFromWorkderHospitalDataJSON(string RequestID,string searchText)
        {
            var return_str = Controller_MstDoctor.GetAllDoctorFromWorkderHospitalDataJSON(RequestID, searchText);
            return return_str;
        }

        [WebMethod]
        public string GetAllSpecialityFromWorkderHospitalDataJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstDoctor.GetAllSpecialityFromWorkderHospitalDataJSON(RequestID, searchText);
            return return_str;
        }

        [WebMethod]
        public string GetAllDoctorJSON(string RequestID)
        {
            var return_str = Controller_MstDoctor.GetAllDoctorJSON(RequestID);
            return return_str;
        }

        /// <summary>
        /// Takes only RequestID, so the caller supplies no date; the period this report covers is
        /// not set by the request.
        /// </summary>
        [WebMethod]
        public string GetMedicalLicenseExpiredSixMonthJSON(string RequestID)
        {
            var return_str = Controller_MstDoctor.GetMedicalLicenseExpiredSixMonthJSON(RequestID);
            return return_str;
        }

        [WebMethod]
        public string SearchAllDoctorDataJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstDoctor.SearchAllDoctorDataJSON(RequestID, searchText);
            return return_str;
        }

        /// <summary>
        /// Routes a nurse search through this doctor service to Controller_MstDoctor rather than to
        /// a separate nurse controller.
        /// </summary>
        [WebMethod]
        public string SearchNurseDetailJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstDoctor.SearchNurseDetailJSON(RequestID, searchText);
            return return_str;
        }
      

        [WebMethod]
        public string SearchAllDoctorJSON(string RequestID, string searchText)
        {
            var return_str = Controller_MstDoctor.SearchAllDoctorJSON(RequestID, searchText);
            return return_str;
        }

        /// <summary>
        /// Same two-argument form as SearchAllDoctorJSON but calls the controller's schedule
        /// variant, so the two can return different result sets for the same text.
        /// </summary>
        [WebMethod]
        public string SearchAllDoctorJSONForSchedule(string RequestID, string searchText)
        {
            var return_str = Controller_MstDoctor.SearchAllDoctorJSONForSchedule(RequestID, searchText);
            return return_str;
        }
        /// <summary>
        /// Takes search_text before RequestID, the reverse of the other search methods in this
        /// class, and forwards them in that same order.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstDoctor.do_single_search(search_text, RequestID);
            return return_str;
        }

    }
}
