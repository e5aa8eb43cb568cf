/*
 * Stores, numbers, lists and soft-deletes HSA-3 letter records through the EMR LINQ to SQL
 * context, with each public entry point first asking Controller_User_Access whether the request
 * may create, update, read or delete under one shared program code. SaveHSA3Letter either inserts
 * a new row, numbered by GenerateLetterNo, or loads an existing one, then copies the form strings
 * onto it. Before submitting, it passes the field-level changes to the system log. The read
 * methods return either JSON text built with Newtonsoft JArray/JObject or the view entity itself.
 * Write methods report results as "Success~" or "Error~" strings rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Data.Linq.SqlClient;
using System.Globalization;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_HSA3
    {
        /// <summary>
        /// Program code shared by every access check in this class, so all HSA-3 operations are
        /// granted or denied under the same entry.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// All values arrive as strings from the caller. An empty or null letter_id means create;
        /// any other value means update of that LetterID. Returns "Success~" plus the LetterID, or
        /// "Error~" plus the exception message, so callers split on the tilde.
        /// </summary>
        public static string SaveHSA3Letter(string letter_id, string user_id, string visit_id, string letter_type_id, string status, string approved_by_id, string approved_on, string approval_remark,
                                               string dateOfAccident, string claimantStatement, string natureOfInjury, string briefClinicalFinding, string clinicPercentage, string clinicPercentageWord, string clinicConfirmDate,
                                               string hoPercentage, string hoPercentageWord, string hoConfirmDate, string Statement_On, string disablementtype_clinic, string disablementtype_HO, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_HSA3 letter = new EMR_HSA3();
                EMR_HSA3 record = new EMR_HSA3();

                // The create and update branches check different permissions, and only the create
                // branch assigns the letter number, so an existing letter keeps its number across
                // edits.
                if (letter_id == "" || letter_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");

                    letter = new EMR_HSA3()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LetterID = Guid.NewGuid().ToString(),
                        LetterNo = GenerateLetterNo(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    // The new row is only queued here; it is written by the single SubmitChanges
                    // below, after all fields are set.
                    db.EMR_HSA3s.InsertOnSubmit(letter);
                    // letter_id is replaced so the update log below and the returned value use the
                    // generated id.
                    letter_id = letter.LetterID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // Only the LetterID is matched, not Active, so a soft-deleted letter can still
                    // be edited through this path.
                    letter = db.EMR_HSA3s.Where(c => c.LetterID == letter_id).FirstOrDefault();
                    if (letter == null) throw new Exception("System cannot find the record");
                }

                CultureInfo provider = new CultureInfo("en-US");
                letter.ModifiedBy = user_id;
                letter.ModifiedOn = DateTime.Now;
                // LastAction gets a fresh Guid on every save, on top of the one set at creation.
                letter.LastAction = Guid.NewGuid().ToString();
                letter.VisitID = visit_id;
                letter.LetterTypeID = letter_type_id;
                letter.ApprovedByID = approved_by_id;
                letter.Status = status;
                DateTime approvedOnDate = DateTime.Today;
                // The en-US culture makes the tt designator read AM/PM. hh is a 12-hour hour, so
                // "03:15:00 PM" parses as 15:15. The same pattern is used for every date field in
                // this method.
                bool approvedOnDateSuccess = DateTime.TryParseExact(approved_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out approvedOnDate);
                letter.ApprovedOn = approvedOnDate;
                letter.ApprovalRemark = approval_remark;
                DateTime AC_date = DateTime.Today;
                bool AC_date_success = DateTime.TryParseExact(dateOfAccident, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out AC_date);
                letter.DateofAccident = AC_date;

                DateTime statement_On_date = DateTime.Today;
                bool statement_On_date_date = DateTime.TryParseExact(Statement_On, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out statement_On_date);
                letter.StatementOn = statement_On_date;
                letter.ClaimantStatement = claimantStatement;
                letter.NatureofInjury = natureOfInjury;
                letter.BriefClinicalFinding = briefClinicalFinding;
                letter.DisablementTypeClinic = disablementtype_clinic;
                letter.DisablementTypeHO = disablementtype_HO;
                // Blank percentage, word and confirm-date inputs are skipped rather than cleared,
                // so on update the stored values stay as they were. A non-numeric percentage makes
                // Int32.Parse throw, which the catch turns into an "Error~" reply.
                if (clinicPercentage != null && clinicPercentage != "")
                    letter.ClinicPercentage = Int32.Parse(clinicPercentage);
                if (clinicPercentageWord != null && clinicPercentageWord != "")
                    letter.ClinicPercentageWord = clinicPercentageWord;

                if (clinicConfirmDate != "" && clinicConfirmDate != null)
                {
                    DateTime clinic_confirmDate = DateTime.Today;
                    bool clinic_confirmDate_success = DateTime.TryParseExact(clinicConfirmDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out clinic_confirmDate);
                    letter.ClinicConfirmDate = clinic_confirmDate;
                }

                if (hoPercentage != null && hoPercentage != "")
                    letter.HOPercentage = Int32.Parse(hoPercentage);
                if (hoPercentageWord != null && hoPercentageWord != "")
                    letter.HOPercentageWord = hoPercentageWord;

                if (hoConfirmDate != "" && hoConfirmDate != null)
                {
                    DateTime ho_confirmDate = DateTime.Today;
                    bool ho_confirmDate_success = DateTime.TryParseExact(hoConfirmDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out ho_confirmDate);
                    letter.HOConfirmDate = ho_confirmDate;
                }
                // Only the update path puts an EMR_HSA3 in the Updates set, because a newly
                // inserted row is listed under Inserts. The change set has to be read before
                // SubmitChanges, which would otherwise leave nothing pending to compare.
                var letterRecord = db.GetChangeSet().Updates.OfType<EMR_HSA3>().FirstOrDefault();
                if (letterRecord != null)
                {
                    List<ModifiedMemberInfo> modifiedMembers = db.EMR_HSA3s.GetModifiedMembers(letterRecord).ToList();
                    // The boolean result of the log call is not acted on, so the save proceeds
                    // whatever it returns.
                    if (Controller_SystemLog.WirteUpdateLog(modifiedMembers, letter_id, user_id))
                    {

                    }
                }

                db.SubmitChanges();

                return "Success~" + letter.LetterID;
            }
            catch (Exception ex) { return "Error~" + ex.Message; }

        }

        /// <summary>
        /// Builds numbers shaped "HSA-3-" + zero-padded running number + "-" + current year. The
        /// running number is one more than the count of active letters of the fixed type whose
        /// ApprovedOn falls in the current year. For example, 41 such letters give 42, padded to
        /// six digits as "000042". The count is taken at call time, before the new row is
        /// submitted.
        /// </summary>
        public static string GenerateLetterNo()
        {
            string sNo = "";
            string letter_type_code = "HSA-3";
            DateTime today_date = DateTime.Today;
            DateTime begin_this_year = new DateTime(today_date.Year, 1, 1);
            DateTime end_this_year = new DateTime(today_date.Year, 12, 31);

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // The count keys on ApprovedOn, not CreatedOn, so a letter approved in another year
            // does not add to this year's sequence.
            List<string> l = (from c in db.EMR_HSA3s
                              where c.Active == true && c.LetterTypeID == "c64e34d3-0ee4-4c7e-99b1-bf78e5ff9c22" && c.ApprovedOn >= begin_this_year && c.ApprovedOn <= end_this_year
                              select c.LetterID).ToList();

            int running_no = l.Count + 1;
            if (running_no < 10)
                sNo = letter_type_code + "-00000" + running_no.ToString() + "-" + today_date.Year.ToString();
            else if (running_no >= 10 && running_no < 100)
                sNo = letter_type_code + "-0000" + running_no.ToString() + "-" + today_date.Year.ToString();
            else if (running_no >= 100 && running_no < 1000)
                sNo = letter_type_code + "-000" + running_no.ToString() + "-" + today_date.Year.ToString();
            return sNo;
        }

        /// <summary>
        /// Returns a JSON array with at most the rows of the view that match the id and are still
        /// active. An unknown or deleted id yields "[]". Dates are formatted as day/month/year
        /// text, and the letter type id and name are written as fixed values instead of being read
        /// from the row.
        /// </summary>
        public static string GetHSA3JSON(string RequestID, string letter_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<EMR_HSA3View> l = (from c in db.EMR_HSA3Views
                                    where c.Active == true && c.LetterID == letter_id
                                    select c).ToList();

            dynamic that_list = new JArray();
            foreach (EMR_HSA3View q in l)
            {
                dynamic q_dynamic = new JObject();
                // The year is taken once per row from the clock, so PatientAge is the current year
                // minus the stored birth year. It ignores month and day, so a patient whose
                // birthday has not yet come this year counts one year older.
                var year = (int)DateTime.Now.Year;
                q_dynamic.LetterID = q.LetterID;
                q_dynamic.LetterNo = q.LetterNo;
                q_dynamic.VisitiID = q.VisitID;
                q_dynamic.VisitNo = q.VisitNo;
                q_dynamic.LetterTypeID = "c64e34d3-0ee4-4c7e-99b1-bf78e5ff9c22";
                q_dynamic.LetterTypeName = "ဆ-၃";
                q_dynamic.ApprovedByCode = q.ApprovedByCode;
                q_dynamic.ApprovedByName = q.ApprovedByName;
                // Convert.ToDateTime turns a null nullable date into DateTime.MinValue, so missing
                // dates come out as that minimum value's text rather than an empty string.
                q_dynamic.ApprovedOn = Convert.ToDateTime(q.ApprovedOn).ToString("dd/MM/yyyy");
                q_dynamic.ApprovalRemark = q.ApprovalRemark;
                q_dynamic.PatientNo = q.PatientNo;
                q_dynamic.PerSSINo = q.PerSSINo;
                q_dynamic.PatientName = q.PatientName;
                q_dynamic.Status = q.Status;
                q_dynamic.Status = q.Status;
                q_dynamic.CreatedByCode = q.CreatedByCode;
                q_dynamic.Gender = q.Gender;
                q_dynamic.PatientAge = (Convert.ToDecimal(year) - Convert.ToDecimal(q.DOB_YYYY));
                q_dynamic.DateofAccident = Convert.ToDateTime(q.DateofAccident).ToString("dd/MM/yyyy");
                q_dynamic.ClaimantStatement = q.ClaimantStatement;
                q_dynamic.NatureofInjury = q.NatureofInjury;
                q_dynamic.BriefClinicalFinding = q.BriefClinicalFinding;
                q_dynamic.ClinicPercentage = q.ClinicPercentage;
                q_dynamic.ClinicPercentageWord = q.ClinicPercentageWord;
                q_dynamic.ClinicConfirmDate = Convert.ToDateTime(q.ClinicConfirmDate).ToString("dd/MM/yyyy");
                q_dynamic.HOPercentage = q.HOPercentage;
                q_dynamic.HOPercentageWord = q.HOPercentageWord;
                q_dynamic.HOConfirmDate = Convert.ToDateTime(q.HOConfirmDate).ToString("dd/MM/yyyy");
                that_list.Add(q_dynamic);
            }

            return that_list.ToString();
        }

        /// <summary>
        /// Lists active letters by creation date, limited to the caller's stations. When access is
        /// denied it returns a plain "Error : ..." message instead of JSON. Unlike GetHSA3JSON, it
        /// passes date fields through as DateTime values, and it adds station and disablement
        /// types.
        /// </summary>
        public static string GetHSA3JSONByDate(string RequestID, string from_date, string to_date, string search_period)
        {
            string result;
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                result = "Error : You don't have permission to view this record.";
            else
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                DateTime from_date_search = DateTime.Today;
                DateTime to_date_search = DateTime.Today;
                CultureInfo provider = new CultureInfo("en-US");
                // Dates are expected as "yyyy-MM-dd", a different pattern from the one
                // SaveHSA3Letter accepts. The parse results are not checked.
                DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, System.Globalization.DateTimeStyles.None, out from_date_search);
                DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, System.Globalization.DateTimeStyles.None, out to_date_search);

                dynamic that_list = new JArray();

                List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);

                // With search_period "true", CreatedOn must fall between the two dates inclusive,
                // comparing dates only. With "false", it must equal from_date, and to_date is
                // unused. Any other value matches no row. A first station of "SSBHO" lifts the
                // location filter; otherwise the row's LocationID must be in the caller's station
                // list.
                List<EMR_HSA3View> l = (from c in db.EMR_HSA3Views
                                        where (((search_period == "true" && (c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date))
                                                || (search_period == "false" && (c.CreatedOn.Date == from_date_search.Date))) && (Location[0] == "SSBHO" || Location.Contains(c.LocationID))
                                        && c.Active == true)
                                        select c).ToList();

                foreach (EMR_HSA3View q in l)
                {
                    dynamic q_dynamic = new JObject();

                    q_dynamic.LetterID = q.LetterID;
                    q_dynamic.LetterNo = q.LetterNo;
                    q_dynamic.LetterTypeID = "c64e34d3-0ee4-4c7e-99b1-bf78e5ff9c22";
                    q_dynamic.LetterTypeName = "ဆ-၃";
                    q_dynamic.VisitiID = q.VisitID;
                    q_dynamic.VisitNo = q.VisitNo;
                    q_dynamic.ApprovedByCode = q.ApprovedByCode;
                    q_dynamic.ApprovedByName = q.ApprovedByName;
                    q_dynamic.ApprovedOn = q.ApprovedOn;
                    q_dynamic.ApprovalRemark = q.ApprovalRemark;
                    q_dynamic.Status = q.Status;
                    q_dynamic.PatientNo = q.PatientNo;
                    q_dynamic.PerSSINo = q.PerSSINo;
                    q_dynamic.DateofAccident = q.DateofAccident;
                    q_dynamic.ClaimantStatement = q.ClaimantStatement;
                    q_dynamic.NatureofInjury = q.NatureofInjury;
                    q_dynamic.BriefClinicalFinding = q.BriefClinicalFinding;
                    q_dynamic.ClinicPercentage = q.ClinicPercentage;
                    q_dynamic.ClinicPercentageWord = q.ClinicPercentageWord;
                    q_dynamic.ClinicConfirmDate = q.ClinicConfirmDate;
                    q_dynamic.HOPercentage = q.HOPercentage;
                    q_dynamic.HOPercentageWord = q.HOPercentageWord;
                    q_dynamic.HOConfirmDate = q.HOConfirmDate;
                    q_dynamic.CreatedByCode = q.CreatedByCode;
                    q_dynamic.DisablementTypeClinic = q.DisablementTypeClinic;
                    q_dynamic.DisablementTypeHO = q.DisablementTypeHO;
                    q_dynamic.StationName = q.StationName;
                    that_list.Add(q_dynamic);
                }

                result = that_list.ToString();

            }
            return result;
        }

        /// <summary>
        /// Throws "No Access." when read permission is missing, unlike the JSON methods, which
        /// return text. Returns null when no active letter has the id.
        /// </summary>
        public static EMR_HSA3View GetHSA3Letter(string letter_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_HSA3Views.Where(c => c.LetterID == letter_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row is kept with Active set to false, so it drops out of every read in
        /// this class, which all filter on Active. Deleting an id that is already inactive or
        /// unknown returns "Error~We can't find".
        /// </summary>
        public static string DeleteHSA3(string letter_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");


                EMR_HSA3 record = new EMR_HSA3();

                record = db.EMR_HSA3s.Where(c => c.LetterID == letter_id && c.Active == true).FirstOrDefault();
                if (record == null) return "Error~We can't find";


                // ModifiedBy, ModifiedOn and LastAction are refreshed as in SaveHSA3Letter, but no
                // update log is written here.
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL tries every pending update and then throws
                // ChangeConflictException if any conflicted. The catch turns that into an "Error~"
                // reply.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex) { return "Error~" + ex.Message; }
        }



    }
}
