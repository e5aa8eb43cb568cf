/*
 * Exposes claim-related lookups and updates to SOAP and script callers. Each web method passes its
 * string arguments unchanged to the static method of the same name on Controller_ClaimAPI and
 * returns that string directly. Unlike the other services in this module, none of these methods
 * takes a RequestID; they are keyed by values such as letter_no, SSINo, visit number, clinic or
 * date range. The class keeps no state, so each call stands alone and all interpretation of the
 * inputs happens in the controller.
 */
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
    /// Summary description for WebService_ClaimAPI
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_ClaimAPI : System.Web.Services.WebService
    {

        /// <summary>
        /// from_date and to_date are passed as text without parsing, so date format and range
        /// checks are up to the controller.
        /// </summary>
        [WebMethod]
        public string Get_ClinicDetail(string clinic_code, string from_date, string to_date)
        {
            return Controller_ClaimAPI.Get_ClinicDetail(clinic_code,  from_date, to_date);
        }

        /// <summary>
        /// Each HSA and KhaYa getter below takes a single letter_no and calls its own controller
        /// method, so the letter kinds are told apart by which method is called, not by any
        /// argument.
        /// </summary>
        [WebMethod]
        public string GetHSA1Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA1Data(letter_no);
        }


        /// <summary>
        /// Calls a separate controller method from GetHSA1Data, even though both take the same
        /// letter_no.
        /// </summary>
        [WebMethod]
        public string GetLastTempHSA1Data(string letter_no)
        {
            return Controller_ClaimAPI.GetLastTempHSA1Data(letter_no);
        }

        [WebMethod]
        public string GetHSA2Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA2Data(letter_no);
        }

        [WebMethod]
        public string GetHSA2MiscarriageData(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA2MiscarriageData(letter_no);
        }


        [WebMethod]
        public string GetHSA3Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA3Data(letter_no);
        }

        [WebMethod]
        public string GetHSA2AData(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA2AData(letter_no);
        }

        [WebMethod]
        public string GetHSA2BData(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA2BData(letter_no);
        }

        [WebMethod]
        public string GetHSA4Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA4Data(letter_no);
        }

        [WebMethod]
        public string GetKhaYa1Data(string letter_no)
        {
            return Controller_ClaimAPI.GetKhaYa1Data(letter_no);
        }


        [WebMethod]
        public string GetHSA6Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA6Data(letter_no);
        }

        [WebMethod]
        public string GetHSA9Data(string letter_no)
        {
            return Controller_ClaimAPI.GetHSA9Data(letter_no);
        }

        /// <summary>
        /// Passes four independent filters: SSINO, LetterType, HSA1Type and HSA2Type. How empty
        /// filters are treated is set by the controller.
        /// </summary>
        [WebMethod]
        public string GetLetterListBySSINo(string SSINO, string LetterType, string HSA1Type, string HSA2Type)
        {
            return Controller_ClaimAPI.GetLetterListBySSINo(SSINO, LetterType, HSA1Type, HSA2Type);
        }

        [WebMethod]
        public string getAllKhaYaListByDateRange(string fromDate, string toDate, string KhaYaNo)
        {
            return Controller_ClaimAPI.getAllKhaYaListByDateRange(fromDate , toDate,KhaYaNo);
        }

        /// <summary>
        /// Takes only SSINo and returns the controller's string unchanged.
        /// </summary>
        [WebMethod]
        public string updatePatientLetter(string SSINo)
        {
            return Controller_ClaimAPI.updatePatientLetter(SSINo);
        }

        /// <summary>
        /// The whole input arrives as one string named info, and any decoding of its contents
        /// happens in the controller.
        /// </summary>
        [WebMethod]
        public string Save_Khaya1(string info)
        {
            return Controller_ClaimAPI.Save_Khaya1(info);
        }

        [WebMethod]
        public string GetVisitNoList(string SSNNo)
        {
            return Controller_ClaimAPI.GetVisitNoList(SSNNo);
        }

        [WebMethod]
        public string GetInvoiceList(string info)
        {
            return Controller_ClaimAPI.GetInvoiceList(info);
        }

        [WebMethod]
        public string GetMedicalVisitData(string VisitNo)
        {
            return Controller_ClaimAPI.GetMedicalVisitData(VisitNo);
        }

        /// <summary>
        /// ClinicName, FromDate and ToDate are passed in that order. All three are strings, so a
        /// swapped argument would still compile.
        /// </summary>
        [WebMethod]
        public string GetEnrolledList(string ClinicName, string FromDate,string ToDate)
        {
            return Controller_ClaimAPI.GetEnrolledList(ClinicName, FromDate, ToDate);
        }

        [WebMethod]
        public string GetEnrollPaymentDataByNo(string EnrollPaymentCodeNo)
        {
            return Controller_ClaimAPI.GetEnrollPaymentDataByNo(EnrollPaymentCodeNo);
        }

    }
}
