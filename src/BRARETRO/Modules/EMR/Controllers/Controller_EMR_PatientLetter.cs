/*
 * Marks a letter's referral follow-up as done or not done and stamps who changed it and when. It
 * also fills in expense, transport and end-date fields on the active letter of one fixed type for
 * the same visit. Both letters are saved in one SubmitChanges call, and the method reports the
 * outcome as a "Status~message" string.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using SSMA = BRARETRO;
using System.Web.UI.WebControls;
using BRARETRO;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        public static string FollowUpPatientLetter(string letter_id,string  FollowupType, string isDone, string RequestID,
        string ToExpenseType ,string ToPatientTransport  ,string ToPatientExpense ,string EndDate )
        {
            LINQ_EMRDataContext dx = new LINQ_EMRDataContext();

            EMR_PatientLetter _letter;

            try
            {
                // A failed access check throws, so the catch turns it into "Error~No Access." and
                // nothing is saved.
                if (!SSMA.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");


                EMR_PatientLetter schedule = new EMR_PatientLetter();
                schedule = dx.EMR_PatientLetters.Where(c => c.LetterID == letter_id && c.Active == true).FirstOrDefault();

                if (schedule == null)
                    return "Error~We can't find";

                // Any casing of "true" sets the flag. Every other value, including an empty
                // string, clears it.
                schedule.IsReferalFollowup = isDone.ToLower() == "true";
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = RequestID;
                schedule.IsReferalFUType = FollowupType;
                _letter = dx.EMR_PatientLetters.Where(c => c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4" && c.VisitiID == schedule.VisitiID && c.Active == true).FirstOrDefault();
                if (_letter != null)
                {
                    // A client that sends the literal text "null" gets an empty string stored
                    // instead.
                    _letter.ToExpenseType = ToExpenseType == "null" ? "" : ToExpenseType;
                    decimal id;
                    // If the text does not parse, TryParse leaves id at 0, so for example "abc"
                    // stores an expense of 0.
                    decimal.TryParse(ToPatientExpense,out  id);
                    _letter.ToPatientExpense = Convert.ToDecimal(id);
                    _letter.ToPatientTransport = ToPatientTransport == "null" ? "" : ToPatientTransport;
                    if (EndDate != null && EndDate != "")
                    {
                        DateTime result = DateTime.Today;
                        DateTime.TryParseExact(EndDate, "yyyy/MM/dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out result);
                        _letter.EndDate = result;
                    }
                    else
                    {
                        // An empty or missing EndDate clears the stored date.
                        _letter.EndDate = null;
                    }
                }

                
                schedule.LastAction = System.Guid.NewGuid().ToString();
                // Under ContinueOnConflict, LINQ to SQL tries every pending update and then throws
                // if any conflicted, which the catch reports as an error.
                dx.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

    }
}
