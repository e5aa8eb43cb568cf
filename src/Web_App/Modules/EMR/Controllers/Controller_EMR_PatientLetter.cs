/*
 * Creates or updates one patient letter row through LINQ to SQL and reports the outcome as a
 * '~'-separated string instead of throwing. A blank letter_id means create: for one fixed letter
 * type, the method first checks the visit's other letters and the travel-claim settings between
 * two township cities, then checks create access and queues a new row. Any other letter_id means
 * update: it checks update access and loads the existing row. Both paths then copy and parse every
 * field and reject dates that fall inside another active letter's range on the same visit. Changed
 * columns are logged, and one SubmitChanges saves everything.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.OleDb;
using System.Data;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using RestSharp;
using System.Runtime.Remoting.Contexts;
using System.Data.Linq;
using BRARETRO.Modules.Master.LINQS;
using LINQ_MasterDataContext = BRARETRO.Modules.Master.LINQS.LINQ_MasterDataContext;
using BRARETRO.Controllers;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        #region PatientLetter

        /// <summary>
        /// Every argument arrives as a string, and the method parses dates, amounts and counts
        /// itself. A failed rule throws inside the try block, and the catch turns it into the
        /// returned "Error~" text. Because SubmitChanges is the last database step, a rule that
        /// fails anywhere earlier saves nothing, including the row queued for insert.
        /// </summary>
        public static string SaveKHAYA1Letter(string letter_id, string user_id, string visit_id, string letter_type_id, string title, string body, string status, string approved_by_id, string approved_on, string approval_remark, string is_need_helper, string helper_name, string helper_id, string letter_on, string cause_of_death, string next_of_kin, string relationship,string referralStation,string fromdate,string todate,string checkDate,string returnToWorkDate,string HSA2Type,string expectedBirthDate,string beforeBirthFromDate,string beforeBirthToDate,
            string actualBirthDate,string noOfBaby,string afterBirthFromDate,string afterBirthToDate,string adoptedDate,string childAgeMonth,string childAgeDay,string adoptedFromDate,string adoptedToDate,string wifeExpBirthDate,string wifeBirthDate,string wifeNoOfBaby,string paternityFromDate,string paternityToDate,string val_ChkHSA1,string hsa2_birth_type,
            string disablementByClinic, string confirmDateByClinic, string disablementByHO, string confirmDateByHO,string Has1type,string isEdited, string ward_id, string fromExpenseType,string fromExpensePatientAmt,string fromExpenseHelpertAmt,string fromPatientTransport,string fromHelperTransport, string RequestID)
        {
            // Only this EMR context has pending changes, and the SubmitChanges call at the end
            // writes them. Both master contexts are used only for reads.
            LINQ_EMRDataContext the_emr_db = new LINQ_EMRDataContext();

            LINQ_MasterDataContext the_master_db = new LINQ_MasterDataContext();

            LINQ_MasterDataContext the_master_from_db = new LINQ_MasterDataContext();
           

            // Both the create branch and the update branch replace this placeholder, so the field
            // copying below always works on the tracked row.
            EMR_PatientLetter the_record = new EMR_PatientLetter();

            try
            {
                // Each city stays empty if any step of its lookup chain finds no active row. The
                // travel-claim check then compares against that empty or null value.
                string from_StationCity = "";
                string to_StationCity = "";

                if (letter_id == "" || letter_id == null)
                {
                    // This fixed letter type gets extra checks before creation. All other types
                    // skip straight to the access check.
                    if (letter_type_id == "7d29f1fe-c066-46fc-9293-9a5971e315d4")
                    {

                        // If no active visit matches, every check in this block is skipped and
                        // creation continues without them.
                        EMR_VisitView visit_record_for_khaya1 = the_emr_db.EMR_VisitViews.FirstOrDefault(c => c.Active == true && c.VisitID == visit_id);

                        if (visit_record_for_khaya1 != null)
                        {
                            // The from city is found by following visit location, then station,
                            // then township city. Any missing link leaves from_StationCity empty.
                            EMR_StationLocationView station_location_record = the_emr_db.EMR_StationLocationViews.FirstOrDefault(c => c.Active == true && c.LocationID == visit_record_for_khaya1.LocationID);

                            if (station_location_record != null)
                            {
                                EMR_StationView station_record = the_emr_db.EMR_StationViews.FirstOrDefault(c => c.Active == true && c.StationID == station_location_record.StationID);

                                if (station_record != null)
                                {
                                    from_StationCity = the_master_from_db.Mst_TownshipViews.Where(c => c.Active == true && c.TownshipID == station_record.TownshipID).Select(c => c.City).FirstOrDefault();
                                }
                            }

                            // Only one active letter of this type is allowed per visit, so a
                            // second create for the same visit throws.
                            EMR_PatientLetterView khaya1_letter = the_emr_db.EMR_PatientLetterViews.FirstOrDefault(c => c.Active == true && c.VisitiID == visit_record_for_khaya1.VisitID && c.LetterTypeID == "7d29f1fe-c066-46fc-9293-9a5971e315d4");

                            if (khaya1_letter != null)
                            {
                                throw new Exception("ခ-ရ-၁ သည် Visit. တစ်ခုအတွက်တစ်ကြိမ်သာဖြစ်ရမည်။ နောက်တစ်ကြိမ် ထပ်ထုတ်ခွင့်မရှိပါ။");
                            }

                            // This type can only be issued after the visit already has an active
                            // letter of one of these two other fixed types. The first such letter
                            // found also supplies the referral station used for the destination
                            // city.
                            EMR_PatientLetterView patient6and9_letter = the_emr_db.EMR_PatientLetterViews.FirstOrDefault(c => c.Active == true && c.VisitiID == visit_record_for_khaya1.VisitID && (c.LetterTypeID == "70a90acb-375b-4281-95ad-23b1ff05bd4a" || c.LetterTypeID == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26")); 

                            if (patient6and9_letter == null)
                            {
                                throw new Exception("ခ-ရ-၁ သည် ဆ(၆) (သို့) ဆ(၉) တစ်စောင် ရှိမှထုတ်လို့ရပါမည်။");
                            }

                            // The destination city comes from the referral station of that
                            // prerequisite letter, resolved to its township's City.
                            EMR_StationView referral_station_record = the_emr_db.EMR_StationViews.FirstOrDefault(c => c.Active == true && c.StationID == patient6and9_letter.ReferralStationID);

                            if (referral_station_record !=null)
                            {
                                to_StationCity = the_master_from_db.Mst_TownshipViews.Where(c => c.Active == true && c.TownshipID == referral_station_record.TownshipID).Select(c => c.City).FirstOrDefault();
                            }


                            // Needs an active setting whose FromCity and ToCity match exactly. For
                            // example, if the visit's station is in city A and the referral
                            // station is in city B, only a row with FromCity A and ToCity B
                            // passes. A row for B to A does not pass.
                            Mst_TravelClaimSetting checkedSetting = the_master_db.Mst_TravelClaimSettings.Where(c => c.Active == true && c.FromCity == from_StationCity && c.ToCity == to_StationCity).FirstOrDefault();

                            if(checkedSetting == null)
                            {
                                throw new Exception("ခ-ရ-၁ ထုတ်ပေးရန်သတ်မှတ်ထားသောမြို့နယ်အတွင်းမဟုတ်ပါသဖြင့် ခ-ရ-၁ မထုတ်ပေးနိုင်ပါ။");
                            }
                        }
                    }

                    // The create permission is checked only after the letter-type checks, so a
                    // request without access can still receive one of those rule messages first.
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        throw (new Exception("No Access."));

                    // New rows start active with fresh LetterID and LastAction GUIDs and a number
                    // from GenerateLetterNo for this type. Every other column is filled below, in
                    // the code shared with the update path.
                    the_record = new EMR_PatientLetter()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LetterID = Guid.NewGuid().ToString(),
                        LetterNo = GenerateLetterNo(letter_type_id),
                        LastAction = Guid.NewGuid().ToString(),
                        IsReferalFollowup = false,
                        IsReferalFUType = ""
                    };
                    // The row is only queued here. Nothing reaches the database until
                    // SubmitChanges, so a later throw leaves no partial letter.
                    the_emr_db.EMR_PatientLetters.InsertOnSubmit(the_record);
                    letter_id = the_record.LetterID;
                }
                else
                {
                    // Updates need the separate "update" permission, checked before the row is
                    // loaded.
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                        throw (new Exception("No Access."));

                    // The row is looked up by ID alone, without an Active filter, so inactive
                    // letters can also be updated.
                    the_record = the_emr_db.EMR_PatientLetters.Where(c => c.LetterID == letter_id).FirstOrDefault();

                    if (the_record == null)
                        throw (new Exception("System cannot find the record"));
                }


                // Dates must match "yyyy/MM/dd hh:mm:ss tt" under en-US. Here hh is a 12-hour
                // clock paired with AM/PM, so "02:30:00 PM" means 14:30.
                System.Globalization.CultureInfo provider = new
               System.Globalization.CultureInfo("en-US");
                // Audit fields and a new LastAction GUID are set on every save, whether the row is
                // new or existing.
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.VisitiID = visit_id;
                the_record.LetterTypeID = letter_type_id;
                the_record.Title = title;
                the_record.Body = body;
               
                the_record.ApprovedByID = approved_by_id;
                the_record.Status = status;

                decimal norPatExpAmt;
                // decimal.TryParse uses the current culture and yields 0 for text it cannot read.
                // An empty or non-numeric amount is therefore stored as 0 and not rejected.
                decimal.TryParse(fromExpensePatientAmt, out norPatExpAmt);

                decimal norHelpExpAmt;
                decimal.TryParse(fromExpenseHelpertAmt, out norHelpExpAmt);

                the_record.FromExpenseType = fromExpenseType;
                the_record.FromPatientExpense = norPatExpAmt;
                the_record.FromPatientTransport = fromPatientTransport;
                the_record.FromHelperExpense = norHelpExpAmt;
                the_record.FromHelperTransport = fromHelperTransport;

                DateTime temp_approved_on = DateTime.Today;

                // ApprovedOn is always assigned, because there is no empty-string branch as there
                // is for LetterOn.
                DateTime.TryParseExact(approved_on, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out temp_approved_on);

                the_record.ApprovedOn = temp_approved_on;

                // Only an exact empty string clears LetterOn. Any other text goes through the same
                // exact-format parse.
                if (letter_on == "")
                {
                    the_record.LetterOn = null;
                }
                else
                {
                    DateTime temp_letter_On = DateTime.Today;

                    DateTime.TryParseExact(letter_on, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out temp_letter_On);

                    the_record.LetterOn = temp_letter_On;
                }

                the_record.ApprovalRemark = approval_remark;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and returns false
                // for null. Any other text throws FormatException, which ends as an "Error~"
                // result.
                the_record.IsNeedHelper = Convert.ToBoolean(is_need_helper);
                the_record.HelperName = helper_name;
                the_record.HelperID = helper_id;

                the_record.CauseOfDeath = cause_of_death;
                the_record.NextOfKin = next_of_kin;
                the_record.Relationship = relationship;

                the_record.ReferralStationID = referralStation;
                the_record.Ward_HSA6_ID = ward_id;
                the_record.HSA2BirthType = hsa2_birth_type;
                the_record.HSA1Type = Has1type;
                // The visit is loaded through the EMR context already in use, by the visit ID just
                // copied onto the record.
                var visit = the_emr_db.EMR_Visits.Where(c => c.Active == true && c.VisitID == the_record.VisitiID).FirstOrDefault();

                // Both an empty string and the literal text "null" clear the column, since either
                // may be sent for a blank field.
                if (fromdate != "" && fromdate != "null")
                {
                    DateTime from_Date = DateTime.Today;

                    DateTime.TryParseExact(fromdate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out from_Date);

                    the_record.FromDate = from_Date;

                    // Rejects a from date that lies inside the FromDate to ToDate range of another
                    // active letter on the same visit. Comparisons use dates only, and both ends
                    // are inclusive. Example: another letter covers the 10th to the 20th. A from
                    // date on the 20th throws "Already Applied!", and one on the 21st passes. The
                    // LetterID filter keeps an updated letter from matching its own stored range.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && from_Date.Date >= c.FromDate.Value.Date && from_Date.Date <= c.ToDate.Value.Date  && c.LetterID != letter_id).FirstOrDefault();
                    if(letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.FromDate = null;

                if (todate != "" && todate != "null")
                {
                    DateTime to = DateTime.Today;

                    DateTime.TryParseExact(todate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out to);

                    the_record.ToDate = to;

                    // The same inclusive containment test is applied to the to date, using the
                    // same ToDate column range of the visit's other active letters.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && to.Date >= c.FromDate.Value.Date && to.Date <= c.ToDate.Value.Date).FirstOrDefault();

                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.ToDate = null;

                // CheckDate and ReturnToWorkDate are stored without any overlap check.
                if (checkDate != "" && checkDate != "null")
                {
                    DateTime check_Date = DateTime.Today;

                    DateTime.TryParseExact(checkDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out check_Date);

                    the_record.CheckDate = check_Date;
                }
                else
                    the_record.CheckDate = null;


                if (returnToWorkDate != "" && returnToWorkDate != "null")
                {
                    DateTime return_Date = DateTime.Today;

                    DateTime.TryParseExact(returnToWorkDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out return_Date);

                    the_record.ReturnToWorkDate = return_Date;
                }
                else
                    the_record.ReturnToWorkDate = null;

                the_record.HSA2Type = HSA2Type;

                if (expectedBirthDate != "" && expectedBirthDate != "null")
                {
                    DateTime ex_birth_Date = DateTime.Today;

                    DateTime.TryParseExact(expectedBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out ex_birth_Date);

                    the_record.ExpectedBirthDate = ex_birth_Date;
                }
                else
                    the_record.ExpectedBirthDate = null;

                if (beforeBirthFromDate != "" && beforeBirthFromDate != "null")
                {
                    DateTime beforeBFromDate = DateTime.Today;

                    DateTime.TryParseExact(beforeBirthFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out beforeBFromDate);

                    the_record.BeforeBirthFromDate = beforeBFromDate;

                    // The before-birth pair is checked only against other letters'
                    // BeforeBirthFromDate to BeforeBirthToDate ranges, not the general FromDate
                    // and ToDate. Each date pair below is kept separate in the same way.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id  && beforeBFromDate.Date >= c.BeforeBirthFromDate.Value.Date && beforeBFromDate.Date <= c.BeforeBirthToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.BeforeBirthFromDate = null;

                if (beforeBirthToDate != "" && beforeBirthToDate != "null")
                {
                    DateTime beforeBToDate = DateTime.Today;

                    DateTime.TryParseExact(beforeBirthToDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out beforeBToDate);

                    the_record.BeforeBirthToDate = beforeBToDate;


                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && beforeBToDate.Date >= c.BeforeBirthFromDate.Value.Date && beforeBToDate.Date <= c.BeforeBirthToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }

                }
                else
                    the_record.BeforeBirthToDate = null;

                if (actualBirthDate != "" && actualBirthDate != "null")
                {
                    DateTime actual_Birth_Date = DateTime.Today;

                    DateTime.TryParseExact(actualBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out actual_Birth_Date);

                    the_record.ActualBirthDate = actual_Birth_Date;
                }
                else
                    the_record.ActualBirthDate = null;

                // int.Parse throws on non-numeric text, which ends as an error result. Empty or
                // null leaves the column untouched, so an update keeps the earlier count.
                if (noOfBaby != null && noOfBaby != "")
                    the_record.NoOfBaby = int.Parse(noOfBaby);

                if (afterBirthFromDate != "" && afterBirthFromDate != "null")
                {
                    DateTime afterBFromDate = DateTime.Today;

                    DateTime.TryParseExact(afterBirthFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out afterBFromDate);

                    the_record.AfterBirthFromDate = afterBFromDate;

                    // After-birth dates are compared only with the AfterBirthFromDate to
                    // AfterBirthToDate ranges of the visit's other active letters.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && afterBFromDate.Date >= c.AfterBirthFromDate.Value.Date && afterBFromDate.Date <= c.AfterBirthToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.AfterBirthFromDate = null;

                if (afterBirthToDate != "" && afterBirthToDate != "null")
                {
                    DateTime afterBToDate = DateTime.Today;

                    DateTime.TryParseExact(afterBirthToDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out afterBToDate);

                    the_record.AfterBirthToDate = afterBToDate;

                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && afterBToDate.Date >= c.AfterBirthFromDate.Value.Date && afterBToDate.Date <= c.AfterBirthToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.AfterBirthToDate = null;

                if (adoptedDate != "" && adoptedDate != "null")
                {
                    DateTime adoptDate = DateTime.Today;

                    DateTime.TryParseExact(adoptedDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out adoptDate);

                    the_record.AdoptedDate = adoptDate;
                }
                else
                    the_record.AdoptedDate = null;

                // Child age months and days follow the same rule: parsed when present, otherwise
                // the stored value is left as it is.
                if (childAgeMonth != null && childAgeMonth != "")
                    the_record.ChildAgeMonth = int.Parse(childAgeMonth);

                if (childAgeDay != null && childAgeDay != "")
                    the_record.ChildAgeDay = int.Parse(childAgeDay);

                if (adoptedFromDate != "" && adoptedFromDate != "null")
                {
                    DateTime adoptedfromdate = DateTime.Today;

                    DateTime.TryParseExact(adoptedFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out adoptedfromdate);

                    the_record.AdoptedFromDate = adoptedfromdate;

                    // Adoption dates are tested only against other letters' AdoptedFromDate to
                    // AdoptedToDate ranges.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && adoptedfromdate.Date >= c.AdoptedFromDate.Value.Date && adoptedfromdate.Date <= c.AdoptedToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.AdoptedFromDate = null;

                if (adoptedToDate != "" && adoptedToDate != "null")
                {
                    DateTime adoptedtoDate = DateTime.Today;

                    DateTime.TryParseExact(adoptedToDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out adoptedtoDate);

                    the_record.AdoptedToDate = adoptedtoDate;

                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && adoptedtoDate.Date >= c.AdoptedFromDate.Value.Date && adoptedtoDate.Date <= c.AdoptedToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.AdoptedToDate = null;

                // The wife's expected and actual birth dates are stored without overlap checks.
                if (wifeExpBirthDate != "" && wifeExpBirthDate != "null")
                {
                    DateTime wifeExpBDate = DateTime.Today;

                    DateTime.TryParseExact(wifeExpBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out wifeExpBDate);

                    the_record.WifeExpBirthDate = wifeExpBDate;
                }
                else
                    the_record.WifeExpBirthDate = null;

                if (wifeBirthDate != "" && wifeBirthDate != "null")
                {
                    DateTime wifeBDate = DateTime.Today;

                    DateTime.TryParseExact(wifeBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out wifeBDate);

                    the_record.WifeBirthDate = wifeBDate;
                }
                else
                    the_record.WifeBirthDate = null;

                if (wifeNoOfBaby != null && wifeNoOfBaby != "")
                    the_record.WifeNoOfBaby = int.Parse(wifeNoOfBaby);

                if (paternityFromDate != "" && paternityFromDate != "null")
                {
                    DateTime PFromDate = DateTime.Today;

                    DateTime.TryParseExact(paternityFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out PFromDate);

                    the_record.PaternityFromDate = PFromDate;

                    // Paternity dates are tested against the PaternityFromDate to PaternityToDate
                    // ranges of the visit's other active letters, with inclusive ends.
                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && PFromDate.Date >= c.PaternityFromDate.Value.Date && PFromDate.Date <= c.PaternityToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.PaternityFromDate = null;

                if (paternityToDate != "" && paternityToDate != "null")
                {
                    DateTime PToDate = DateTime.Today;

                    DateTime.TryParseExact(paternityToDate, "yyyy/MM/dd hh:mm:ss tt", provider, System.Globalization.DateTimeStyles.None, out PToDate);

                    the_record.PaternityToDate = PToDate;

                    var letterOfDate = the_emr_db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && PToDate.Date >= c.PaternityFromDate.Value.Date && PToDate.Date <= c.PaternityToDate.Value.Date).FirstOrDefault();
                    if (letterOfDate != null)
                    {
                        throw new Exception("Already Applied!");

                    }
                }
                else
                    the_record.PaternityToDate = null;

                // Here the blank markers are empty, null and the uppercase text "NULL", and a
                // blank value is stored as an empty string instead of a database null.
                if (val_ChkHSA1 != "" && val_ChkHSA1 != null && val_ChkHSA1 != "NULL")
                {
                    the_record.ChkHSA1 = val_ChkHSA1;
                }
                else
                {
                    the_record.ChkHSA1 = "";
                }


                // A blank isEdited becomes the text "false", so the column always holds some value
                // after a save.
                if (isEdited != "" && isEdited != null && isEdited != "NULL")
                {
                    the_record.isEdited = isEdited;
                }
                else
                {
                    the_record.isEdited = "false";
                }

                // Changes are read before SubmitChanges, because after submitting the context no
                // longer reports the row as modified. Updates lists only existing rows, so a newly
                // inserted letter produces no log entry.
                var changeSet = the_emr_db.GetChangeSet();

                var record = changeSet.Updates.OfType<EMR_PatientLetter>().FirstOrDefault();

                if (record != null)
                {
                    // GetModifiedMembers gives each changed column with its original and current
                    // value, and these are passed to the system log with the letter ID and user.
                    if (Controller_SystemLog.WirteUpdateLog(the_emr_db.EMR_PatientLetters.GetModifiedMembers(record).ToList(), letter_id, user_id) == false)
                    {

                    }
                }

                // Writes the insert or update in one submit. A database error here is also caught
                // and returned as "Error~".
                the_emr_db.SubmitChanges();

                string msg = "";
                // Success returns "Success~", the LetterID, "~" and an empty message, so callers
                // split on '~' to read the ID, which is new on a create.
                return "Success~" + the_record.LetterID + "~" + msg;
            }
            catch (Exception ex)
            {
                // Every rule failure, parse exception and database exception ends here, and only
                // the message text reaches the caller after "Error~".
                return "Error~" + ex.Message;
            }
        }
        #endregion

       
    }
}
