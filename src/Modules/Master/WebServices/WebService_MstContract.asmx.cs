/*
 * Exposes contract operations, contract service and birth-service lookups, and township office
 * data as ASMX methods that script can call. Each method hands its arguments unchanged to the
 * same-named static method on Controller_MstContract and returns the result. Dates, counts and
 * durations arrive as strings and are passed on as text; any parsing happens in the controller.
 */
using System.Web;
using System.Web.Services;
using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.Master.Controllers;

namespace BRARETRO.Modules.Master.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstContract : System.Web.Services.WebService
    {
        /// <summary>
        /// The twenty string parameters are positional and must match
        /// Controller_MstContract.SaveContract one for one. Fields such as Contract_Start,
        /// Enrolled_Count and duration are not converted or checked here.
        /// </summary>
        [WebMethod]
        public string SaveContract(string Contract_ID, string Contract_Name, string Clinic_ID, string Contract_Start, string Contract_End, string Enrolled_Count, string services, string birth_services, string Tsp_Office_Code, string Payment_Method, string Acc_Holder_Name, string Acc_No, string Representative_Name, string status, string clinic_type, string region_id, string township_id, string township_office_id, string duration, string RequestID)
        {
            return Controller_MstContract.SaveContract(Contract_ID, Contract_Name, Clinic_ID, Contract_Start, Contract_End, Enrolled_Count, services, birth_services, Tsp_Office_Code, Payment_Method, Acc_Holder_Name, Acc_No, Representative_Name, status, clinic_type, region_id, township_id, township_office_id, duration, RequestID);
        }
        [WebMethod]
        public string GetAllContractJSON(string RequestID)
        {
            return Controller_MstContract.GetAllContractJSON(RequestID);
        }

        [WebMethod]
        public Mst_ContractView GetContract(string contract_id, string RequestID)
        {
            return Controller_MstContract.GetContract(contract_id, RequestID);
        }
        [WebMethod]
        public string GetContractServices(string visit_on, string RequestID)
        {
            return Controller_MstContract.GetContractServices(visit_on, RequestID);
        }
        /// <summary>
        /// Unlike the other lookups, RequestID comes before search_text here, and the forwarded
        /// call keeps that same order.
        /// </summary>
        [WebMethod]
        public string GetBirthServiceItemJSON(string visit_id, string RequestID, string search_text)
        {
            return Controller_MstContract.GetBirthServiceItemJSON(visit_id, RequestID, search_text);
        }
         /// <summary>
         /// Unlike the other master services, this delete passes no user id, only the contract id
         /// and RequestID.
         /// </summary>
         [WebMethod]
        public string DeleteContract(string contract_id, string RequestID)
        {
            return Controller_MstContract.DeleteContract(contract_id, RequestID);
        }

         [WebMethod]
         public string do_single_search(string search_text, string RequestID)
         {
             return Controller_MstContract.do_single_search(search_text, RequestID);
         }
        /// <summary>
        /// The lowercase requestID here plays the same pass-through role that RequestID plays in
        /// the other methods.
        /// </summary>
        [WebMethod]
        public string GetTownshipOfficeData(string userID, string userCode, string stateCode, string districtCode, string townshipCode, string officeCode, string roleID, string requestID)
        {
            return Controller_MstContract.GetTownshipOfficeData(userID, userCode, stateCode, districtCode, townshipCode, officeCode, roleID, requestID);
        }
    }
}
