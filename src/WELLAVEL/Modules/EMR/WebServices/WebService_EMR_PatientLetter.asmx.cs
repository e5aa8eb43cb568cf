/*
 * Publishes patient-letter operations as ASMX web methods that browser script can call. Each
 * method hands its string arguments straight to the matching static method on
 * Controller_EMR_PatientLetter and returns that result unchanged. No state is kept between calls,
 * and parsing, validation and data access all happen in the controller. Every method except
 * CheckVisitID passes a RequestID along. Three save endpoints share one long field list: two reach
 * the same controller save method with different literals in fixed slots, and the third goes to a
 * separate KHAYA1 save method. One report method writes its JSON straight into the HTTP response
 * instead of returning it.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Data.SqlClient;

using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_PatientLetter
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_PatientLetter : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the controller's list of EMR_PatientLetterView objects, and the web service
        /// framework serializes them for the caller: JSON for script callers, XML for SOAP callers.
        /// </summary>
        [WebMethod]
        public List<EMR_PatientLetterView> GetAllPatientLetter(string RequestID)
        {
            return Controller_EMR_PatientLetter.GetAllPatientLetter(RequestID);
        }

        /// <summary>
        /// The controller already builds JSON text, so returning it as a string means a script
        /// caller receives a string value that it must parse itself. from_date, to_date and
        /// search_period are passed on unread, so how a period or range is interpreted is decided
        /// in the controller.
        /// </summary>
        [WebMethod]
        public string GetAllPatientLetterJSONByDate(string RequestID,string from_date,string to_date,string search_period)
        {
            return Controller_EMR_PatientLetter.GetAllPatientLetterJSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// Same shape as the patient-letter date query, with the same three range arguments in the
        /// same order, but it reaches the controller's leave-letter query.
        /// </summary>
        [WebMethod]
        public string GetAllLeaveLetterJSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetAllLeaveLetterJSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// Despite the ByDate suffix, only RequestID is accepted and forwarded. No range arguments
        /// reach the controller from this endpoint.
        /// </summary>
        [WebMethod]
        public string GetAllLeaveLetterApprovalJSONByDate(string RequestID)
        {
            return Controller_EMR_PatientLetter.GetAllLeaveLetterApprovalJSONByDate(RequestID);
        }

        /// <summary>
        /// Takes the same single RequestID argument as the endpoint above but calls a different
        /// controller method, so the two cannot be swapped on the client.
        /// </summary>
        [WebMethod]
        public string GetAllLeaveLetterApprovalJSON(string RequestID)
        {
            return Controller_EMR_PatientLetter.GetAllLeaveLetterApprovalJSON(RequestID);
        }

        /// <summary>
        /// One of four HSA date-range endpoints (HSA9, HSA6, HSA12, HSA3). All four take RequestID,
        /// from_date, to_date and search_period and forward them in that order to their own
        /// controller method.
        /// </summary>
        [WebMethod]
        public string GetHSA9JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetHSA9JSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// isFollowUp arrives as a string and is passed on unconverted. Whatever values count as
        /// true or false are defined by the controller.
        /// </summary>
        [WebMethod]
        public string GetHSA9JSONByFollow(string RequestID, string isFollowUp)
        {
            return Controller_EMR_PatientLetter.GetHSA9JSONByFollow(RequestID, isFollowUp);
        }

        [WebMethod]
        public string GetHSA6JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetHSA6JSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// Free-text search over HSA6 data. The search string goes through as is, including empty
        /// input.
        /// </summary>
        [WebMethod]
        public string GetHSA6JSONBysearch(string RequestID, string search)
        {
            return Controller_EMR_PatientLetter.GetHSA6JSONBysearch(RequestID, search);
        }

        [WebMethod]
        public string GetHSA12JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetHSA12JSONByDate(RequestID, from_date, to_date, search_period);
        }

        [WebMethod]
        public string GetHSA3JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetHSA3JSONByDate(RequestID, from_date, to_date, search_period);
        }

        /// <summary>
        /// Takes letter_id before RequestID, while GetPatientLetterJSON takes them the other way
        /// round. Script callers send arguments as named JSON keys, so order does not matter to
        /// them, but renaming a parameter changes what the client must send.
        /// </summary>
        [WebMethod]
        public EMR_PatientLetterView GetPatientLetter(string letter_id,string RequestID)
        {
            return Controller_EMR_PatientLetter.GetPatientLetter(letter_id, RequestID);
        }

        /// <summary>
        /// Forwards letter_id, user_id and RequestID in that order. Whatever the controller
        /// returns, success text or otherwise, reaches the client unchanged.
        /// </summary>
        [WebMethod]
        public string DeletePatientLetter(string letter_id, string user_id, string RequestID)
        {
            return Controller_EMR_PatientLetter.DeletePatientLetter(letter_id, user_id, RequestID);
        }

        /// <summary>
        /// Every argument is a string, including isDone and EndDate. All eight are forwarded in the
        /// order they are declared, so the controller's parameter order must stay in step with this
        /// list.
        /// </summary>
        [WebMethod]
        public string FollowUpPatientLetter(string letter_id, string FollowupType, string isDone, string RequestID,string ToExpenseType, string ToPatientTransport, string ToPatientExpense, string EndDate)
        {
            return Controller_EMR_PatientLetter.FollowUpPatientLetter(letter_id,FollowupType,isDone,RequestID, ToExpenseType, ToPatientTransport, ToPatientExpense, EndDate);
        }

        [WebMethod]
        public string SavePatientLetter(string letter_id, string user_id, string visit_id, string letter_type_id, string title, string body, string status, string approved_by_id, string approved_on, string approval_remark, string is_need_helper, string helper_name, string helper_id,
            string letter_on,string cause_of_death,string next_of_kin, string relationship, string referralStation, string fromdate,
            string todate, string checkDate, string returnToWorkDate, string HSA2Type, string expectedBirthDate, string beforeBirthFromDate, string beforeBirthToDate,
            string actualBirthDate, string noOfBaby, string afterBirthFromDate, string afterBirthToDate,
            string adoptedDate, string childAgeMonth, string childAgeDay, string adoptedFromDate,
            string adoptedToDate, string wifeExpBirthDate, string wifeBirthDate, string wifeNoOfBaby,
            string paternityFromDate, string paternityToDate, string val_ChkHSA1, string hsa2_birth_type, string disablementByClinic, string confirmDateByClinic, string disablementByHO, string confirmDateByHO,
            string isEdited, string ward_id,string provisional_diagnosis,string clinical_findings,string accidental_date,
            string check_revisit ,string revisit_date,string check_revisitno,string hsa1_duration_days,string RequestID)
        {

            // The two literals after confirmDateByHO sit where SavePatientLetterForLeave passes
            // Has1type and isEdited, so letters saved here always reach the controller with "" and
            // "false" in those slots. This call supplies provisional_diagnosis and
            // clinical_findings where the leave endpoint sends two empty strings.
            return Controller_EMR_PatientLetter.SavePatientLetter(letter_id,user_id,visit_id,letter_type_id,title,body,status,approved_by_id,approved_on,approval_remark,is_need_helper,helper_name,helper_id,letter_on,cause_of_death,
               next_of_kin, relationship, referralStation, fromdate, todate, checkDate, returnToWorkDate, HSA2Type, expectedBirthDate, beforeBirthFromDate, beforeBirthToDate,
            actualBirthDate, noOfBaby, afterBirthFromDate, afterBirthToDate,
            adoptedDate, childAgeMonth, childAgeDay, adoptedFromDate,
            adoptedToDate, wifeExpBirthDate, wifeBirthDate, wifeNoOfBaby,
            paternityFromDate, paternityToDate, val_ChkHSA1, hsa2_birth_type, disablementByClinic, confirmDateByClinic, disablementByHO, confirmDateByHO,"","false",ward_id, provisional_diagnosis, clinical_findings, accidental_date,
            check_revisit, revisit_date, check_revisitno,hsa1_duration_days, RequestID);
           
        }

        /// <summary>
        /// Shares the controller save method with SavePatientLetter but carries Has1type and
        /// isEdited from the client. It does not accept provisional_diagnosis or clinical_findings.
        /// </summary>
        [WebMethod]
        public string SavePatientLetterForLeave(string letter_id, string user_id, string visit_id, string letter_type_id, string title, string body, string status, string approved_by_id, string approved_on, string approval_remark, string is_need_helper,
            string helper_name, string helper_id, string letter_on, string cause_of_death, string next_of_kin, string relationship, string referralStation, string fromdate,
            string todate, string checkDate, string returnToWorkDate, string HSA2Type, string expectedBirthDate, string beforeBirthFromDate, string beforeBirthToDate,
            string actualBirthDate, string noOfBaby, string afterBirthFromDate, string afterBirthToDate,
            string adoptedDate, string childAgeMonth, string childAgeDay, string adoptedFromDate,
            string adoptedToDate, string wifeExpBirthDate, string wifeBirthDate, string wifeNoOfBaby,
            string paternityFromDate, string paternityToDate, string val_ChkHSA1, string hsa2_birth_type, string disablementByClinic, string confirmDateByClinic, string disablementByHO, string confirmDateByHO,
            string Has1type, string isEdited, string ward_id, string accidental_date,
            string check_revisit, string revisit_date, string check_revisitno,string hsa1_duration_days, string RequestID)
        {

            // The two empty strings after ward_id fill the diagnosis and findings slots. Both
            // calls pass 57 arguments, so inserting or moving a slot in the controller signature
            // means updating both calls.
            return Controller_EMR_PatientLetter.SavePatientLetter(letter_id, user_id, visit_id, letter_type_id, title, body, status, approved_by_id, approved_on, approval_remark, is_need_helper, helper_name, helper_id, letter_on, cause_of_death,
               next_of_kin, relationship, referralStation, fromdate, todate, checkDate, returnToWorkDate, HSA2Type, expectedBirthDate, beforeBirthFromDate, beforeBirthToDate,
            actualBirthDate, noOfBaby, afterBirthFromDate, afterBirthToDate,
            adoptedDate, childAgeMonth, childAgeDay, adoptedFromDate,
            adoptedToDate, wifeExpBirthDate, wifeBirthDate, wifeNoOfBaby,
            paternityFromDate, paternityToDate, val_ChkHSA1, hsa2_birth_type, disablementByClinic, confirmDateByClinic, disablementByHO, confirmDateByHO,
            Has1type, isEdited, ward_id, "","", accidental_date, check_revisit, revisit_date, check_revisitno, hsa1_duration_days,RequestID);

        }

        /// <summary>
        /// Uses the same leading field list as the other saves, but after ward_id it takes five
        /// expense and transport values instead of the accident and revisit fields.
        /// </summary>
        [WebMethod]
        public string SaveKHAYA1Letter(string letter_id, string user_id, string visit_id, string letter_type_id, string title, string body, string status, string approved_by_id, string approved_on, string approval_remark, string is_need_helper,
           string helper_name, string helper_id, string letter_on, string cause_of_death, string next_of_kin, string relationship, string referralStation, string fromdate,
           string todate, string checkDate, string returnToWorkDate, string HSA2Type, string expectedBirthDate, string beforeBirthFromDate, string beforeBirthToDate,
           string actualBirthDate, string noOfBaby, string afterBirthFromDate, string afterBirthToDate,
           string adoptedDate, string childAgeMonth, string childAgeDay, string adoptedFromDate,
           string adoptedToDate, string wifeExpBirthDate, string wifeBirthDate, string wifeNoOfBaby,
           string paternityFromDate, string paternityToDate, string val_ChkHSA1, string hsa2_birth_type, string disablementByClinic, string confirmDateByClinic, string disablementByHO, string confirmDateByHO,
           string Has1type, string isEdited, string ward_id, string fromExpenseType, string fromExpensePatientAmt,
            string fromExpenseHelpertAmt, string fromPatientTransport,
            string fromHelperTransport, string RequestID)
        {

            // Calls a separate controller method, SaveKHAYA1Letter, not SavePatientLetter, so
            // changes to the shared save signature do not carry over to this path.
            return Controller_EMR_PatientLetter.SaveKHAYA1Letter(letter_id, user_id, visit_id, letter_type_id, title, body, status, approved_by_id, approved_on, approval_remark, is_need_helper, helper_name, helper_id, letter_on, cause_of_death,
               next_of_kin, relationship, referralStation, fromdate, todate, checkDate, returnToWorkDate, HSA2Type, expectedBirthDate, beforeBirthFromDate, beforeBirthToDate,
            actualBirthDate, noOfBaby, afterBirthFromDate, afterBirthToDate,
            adoptedDate, childAgeMonth, childAgeDay, adoptedFromDate,
            adoptedToDate, wifeExpBirthDate, wifeBirthDate, wifeNoOfBaby,
            paternityFromDate, paternityToDate, val_ChkHSA1, hsa2_birth_type, disablementByClinic, confirmDateByClinic, disablementByHO, confirmDateByHO,
            Has1type, isEdited, ward_id,fromExpenseType,fromExpensePatientAmt,fromExpenseHelpertAmt,fromPatientTransport,fromHelperTransport, RequestID);

        }


        /// <summary>
        /// Forwards RequestID then searchText. Paging, matching and empty-text handling are left
        /// entirely to the controller.
        /// </summary>
        [WebMethod]
        public string SearchAllPatientLetterDetailJSON(string RequestID, string searchText)
        {
            return Controller_EMR_PatientLetter.SearchAllPatientLetterDetailJSON(RequestID, searchText);
        }
        [WebMethod]
        public string GetAllPatientLetterJSON(string RequestID)
        {
            return Controller_EMR_PatientLetter.GetAllPatientLetterJSON(RequestID);
        }
        /// <summary>
        /// Parameter order here is search_text then RequestID, the reverse of
        /// SearchAllPatientLetterDetailJSON, and the call keeps that order.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMR_PatientLetter.do_single_search(search_text, RequestID);
        }
        /// <summary>
        /// JSON-string counterpart of GetPatientLetter. It returns the controller's serialized text
        /// rather than a view object.
        /// </summary>
        [WebMethod]
        public string GetPatientLetterJSON(string RequestID, string letter_id)
        {
            return Controller_EMR_PatientLetter.GetPatientLetterJSON(RequestID, letter_id);
        }
        /// <summary>
        /// The key is named patient_letter_id here, not letter_id, so clients must send that exact
        /// name.
        /// </summary>
        [WebMethod]
        public string load_hsa1_history(string patient_letter_id, string RequestID)
        {
            return Controller_EMR_PatientLetter.load_hsa1_history(patient_letter_id, RequestID);
        }

        [WebMethod]
        public string GetAllDeathLetterJSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            return Controller_EMR_PatientLetter.GetAllDeathLetterJSONByDate(RequestID, from_date, to_date,search_period);
        }
        /// <summary>
        /// The only method in this class without a RequestID. Just visit_id and letter_type_id
        /// reach the controller.
        /// </summary>
        [WebMethod]
        public string CheckVisitID(string visit_id, string letter_type_id)
        {
            return Controller_EMR_PatientLetter.CheckVisitID(visit_id,letter_type_id);
        }

        /// <summary>
        /// Forwards two separate status strings, status and status1, plus the remark, in the order
        /// declared. What each status means is decided by the controller.
        /// </summary>
        [WebMethod]
        public string GiveApprovaltoLeaveLetter(string status, string letterID, string RequestID, string remark,string status1)
        {
            return Controller_EMR_PatientLetter.GiveApprovaltoLeaveLetter(status, letterID, RequestID, remark, status1);
        }

        /// <summary>
        /// Looks up by patient_letter_id, while the next method looks up by visit_id. Each calls
        /// its own controller method.
        /// </summary>
        [WebMethod]
        public string Check_OfficePrint(string patient_letter_id, string RequestID)
        {
            return Controller_EMR_PatientLetter.Check_OfficePrint(patient_letter_id, RequestID);
        }

        [WebMethod]
        public string Check_OfficePrintByVisitID(string visit_id, string RequestID)
        {
            return Controller_EMR_PatientLetter.Check_OfficePrintByVisitID(visit_id, RequestID);
        }

        /// <summary>
        /// Keyed by visit_id, with the same argument pair as Check_OfficePrintByVisitID.
        /// </summary>
        [WebMethod]
        public string Check_sha3ByVisitID(string visit_id, string RequestID)
        {
            return Controller_EMR_PatientLetter.Check_sha3ByVisitID(visit_id, RequestID);
        }

        /// <summary>
        /// HSA6 counterpart of GetHSA9JSONByFollow, taking the same string isFollowUp flag.
        /// </summary>
        [WebMethod]
        public string GetHSA6JSONByFollow(string RequestID, string isFollowUp)
        {
            return Controller_EMR_PatientLetter.GetHSA6JSONByFollow(RequestID, isFollowUp);
        }
        /// <summary>
        /// Returns nothing. The controller's text becomes the HTTP response body directly, not a
        /// serialized return value.
        /// </summary>
        [WebMethod]
        public void GetHSA1LetterDataforReport(string RequestID, string LetterID)
        {
            string Result = Controller_EMR_PatientLetter.GetHSA1LetterDataforReport(RequestID, LetterID);
            // Sets the response content type to application/json so the client treats the written
            // text as JSON. This runs before the body is written.
            HttpContext.Current.Response.ContentType = "application/json";
            // Writes Result to the response as is, so whatever text the controller produced,
            // including an empty string, is exactly what the client receives.
            HttpContext.Current.Response.Write(Result);
        }
    }
}
