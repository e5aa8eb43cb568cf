/*
 * Publishes insurance records through an ASMX service. Each web method hands its string arguments
 * to the same-named static method on Controller_EMRInsurance and returns its result unchanged, and
 * the class keeps no state of its own. The framework serializes list and view-object results,
 * while string results go out exactly as the controller formed them. With ScriptService, script
 * callers bind arguments by parameter name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_Insurance
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_Insurance : System.Web.Services.WebService
    {
        #region """For EMR Insurance"""
        /// <summary>
        /// The full list comes back from the controller, with no filtering or paging applied here.
        /// </summary>
        [WebMethod]
        //Get
        public List<EMR_InsuranceView> GetAllInsurance(string RequestID)
        {
            return Controller_EMRInsurance.GetAllInsurance(RequestID);
        }

        //Get Insurance By ID
        [WebMethod]
        public EMR_InsuranceView GetInsurance(string insurance_id, string RequestID)
        {
            return Controller_EMRInsurance.GetInsurance(insurance_id, RequestID);
        }

        //Delete
        [WebMethod]
        public string DeleteInsurance(string insurance_id, string RequestID)
        {
            // Unlike the other delete methods in this document, no user_id is taken or forwarded,
            // so only the id and RequestID reach the controller.
            return Controller_EMRInsurance.DeleteInsurance(insurance_id, RequestID);
        }

        //Save
        [WebMethod]
        public string SaveInsurance(string insurance_id, string insurance_code, string insurance_name, 
            string dis_medicine, string person, string info, string email, string status, string remark, 
            string RequestID)
        {
            // Ten string arguments go through in positional order. A swap between same-typed
            // values such as person and info would still compile and save into the wrong fields.
            return Controller_EMRInsurance.SaveInsurance(insurance_id, insurance_code, insurance_name,
            dis_medicine, person, info, email, status, remark, RequestID);
        }

        [WebMethod]
        public string GetAllInsuranceDataJSON(string RequestID)
        {
            return Controller_EMRInsurance.GetAllInsuranceDataJSON(RequestID);
        }

        [WebMethod]
        public string SearchAllInsuranceDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMRInsurance.SearchAllInsuranceDetailJSON(RequestID, searchText);
        }
        /// <summary>
        /// search_date and search_period go to the controller alongside the from/to range, and the
        /// controller decides how they combine.
        /// </summary>
        [WebMethod]
        public string GetAllInsuranceJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            return Controller_EMRInsurance.GetAllInsuranceJSON(RequestID, from_date, to_date, search_date, search_period);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRInsurance.do_single_search(search_text, RequestID);
        }
        #endregion
    }
}
