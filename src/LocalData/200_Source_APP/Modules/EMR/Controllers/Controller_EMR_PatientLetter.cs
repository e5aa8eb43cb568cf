/*
 * Saves a patient letter for a visit, either as a new row or as an update to an existing one, and
 * reports the outcome as a tilde-separated string instead of throwing. The method creates or loads
 * the EMR_PatientLetter through one LINQ_EMRDataContext and copies every request field onto it.
 * Along the way it runs several guards: once-only checks for some letter types, a create or update
 * access check, date-range overlap checks against other active letters of the same visit, and
 * gender checks for some types. Each guard throws, and the catch turns the message into
 * "Error~...". Nothing is persisted until SubmitChanges, so a rejected request leaves the database
 * untouched. After the save, one letter type triggers follow-up leave-day processing whose result
 * is returned as the third field.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;

using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {
        /// <summary>
        /// Every field arrives as a string. An empty or null letter_id means create; anything else
        /// means update of that LetterID. The reply is
        /// "Success~&lt;LetterID&gt;~&lt;duration_day&gt;" or "Error~&lt;message&gt;". Dates are
        /// parsed with the format "yyyy/MM/dd hh:mm:ss tt". Most optional dates treat both "" and
        /// the literal text "null" as absent and store null.
        /// </summary>
        public static string SavePatientLetter(string letter_id, string user_id, string visit_id, string letter_type_id, string title, string body, string status, string approved_by_id, string approved_on, string approval_remark,
            string is_need_helper, string helper_name, string helper_id, string letter_on, string cause_of_death, string next_of_kin, string relationship, string referralStation, string fromdate, string todate, string checkDate, string returnToWorkDate,
            string HSA2Type, string expectedBirthDate, string beforeBirthFromDate, string beforeBirthToDate, string actualBirthDate, string noOfBaby, string afterBirthFromDate, string afterBirthToDate, string adoptedDate, string childAgeMonth,
            string childAgeDay, string adoptedFromDate, string adoptedToDate, string wifeExpBirthDate, string wifeBirthDate, string wifeNoOfBaby, string paternityFromDate, string paternityToDate, string val_ChkHSA1, string hsa2_birth_type,
            string disablementByClinic, string confirmDateByClinic, string disablementByHO, string confirmDateByHO, string Has1type, string isEdited, string ward_id, string provisional_diagnosis, string clinical_findings, string accidental_date,
            string check_revisit, string revisit_date, string check_revisitno, string hsa1_duration_days, string RequestID)
        {
            // Any exception below, whether from parsing, access checks or validation, ends in the
            // catch and becomes an "Error~" reply, so callers must inspect the prefix rather than
            // rely on exceptions.
            try
            {
                
                // A single context tracks the new or loaded letter and the visit row. All their
                // changes reach the database together at SubmitChanges, so an exception before
                // that point discards them.
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();

                // Replaced by either the new entity or the loaded row in the branches below.
                EMR_PatientLetter the_record = new EMR_PatientLetter();
				// Reused as the holder for every overlap query result below; a non-null result
				// means another letter already covers the date being checked.
				EMR_PatientLetter s = new EMR_PatientLetter();

				// Create path. The once-only checks for specific letter types run before the
				// create access check.
				if (letter_id == "" || letter_id == null)
                {
                    #region check HSA2a Print
                    // For this letter type, only one active letter may exist per patient across
                    // all visits. The visit is resolved to its PatientID, and any active letter of
                    // the same type for that patient blocks the new one.
                    if (letter_type_id == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e")
                    {
                        // If no active visit row is found, the duplicate check is skipped and
                        // creation continues.
                        var visit_record_for_hsa2a= db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
                        if (visit_record_for_hsa2a != null)
                        {
                            var hsa2a_record = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.PatientID == visit_record_for_hsa2a.PatientID && c.LetterTypeID == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e").FirstOrDefault();
                            if (hsa2a_record != null)
                            {
                                throw new Exception("ဆ-၂(က) သည် SSN No. တစ်ခုအတွက်တစ်ကြိမ်သာဖြစ်ရမည်။ နောက်တစ်ကြိမ် ထပ်ထုတ်ခွင့်မရှိပါ။");
                            }
                        }
                    }
                    #endregion

                    #region check khaya9 print
                    // For this type the limit is once per visit rather than once per patient: an
                    // active letter of the same type on the same VisitiID blocks a second one.
                    if (letter_type_id == "70a90acb-375b-4281-95ad-23b1ff05bd4a")
                    {
                        var visit_record_for_khaya1 = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
                        if (visit_record_for_khaya1 != null)
                        {
                            var hsa2a_record = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_record_for_khaya1.VisitID && c.LetterTypeID == "70a90acb-375b-4281-95ad-23b1ff05bd4a").FirstOrDefault();
                            if (hsa2a_record != null)
                            {
                                throw new Exception("ဆ-၉ သည် Visit. တစ်ခုအတွက်တစ်ကြိမ်သာဖြစ်ရမည်။ နောက်တစ်ကြိမ် ထပ်ထုတ်ခွင့်မရှိပါ။");
                            }
                        }
                    }
                    #endregion

                    #region check khaya6 print
                    // Same once-per-visit rule for a third letter type; the variable names are
                    // reused from the region above.
                    if (letter_type_id == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26")
                    {
                        var visit_record_for_khaya1 = db.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == visit_id).FirstOrDefault();
                        if (visit_record_for_khaya1 != null)
                        {
                            var hsa2a_record = db.EMR_PatientLetterViews.Where(c => c.Active == true && c.VisitiID == visit_record_for_khaya1.VisitID && c.LetterTypeID == "f965f3ae-c95e-4540-8abb-a6f4cdb32d26").FirstOrDefault();
                            if (hsa2a_record != null)
                            {
                                throw new Exception("ဆ-၆ သည် Visit. တစ်ခုအတွက်တစ်ကြိမ်သာဖြစ်ရမည်။ နောက်တစ်ကြိမ် ထပ်ထုတ်ခွင့်မရှိပါ။");
                            }
                        }
                    }
                    #endregion

                    // Creating needs "create" access for this program and request, while the
                    // update branch needs "update". AccessProgramCode is a member of this partial
                    // class.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                    // Only identity and audit fields are set here; the shared assignments after
                    // the branch fill the rest for both paths. LetterNo is generated from the
                    // letter type, and IsReferalFollowup starts false with an empty type.
                    the_record = new EMR_PatientLetter()
                    {
                       CreatedBy = user_id,
                       CreatedOn = DateTime.Now,
                       Active = true,
                       LetterID = Guid.NewGuid().ToString(),
                       LetterNo=GenerateLetterNo(letter_type_id),
                       LastAction=Guid.NewGuid().ToString(),
                       IsReferalFollowup=false,
                       IsReferalFUType="",
                    };

                    // Only queued for insertion; no row exists until SubmitChanges.
                    db.EMR_PatientLetters.InsertOnSubmit(the_record);
                    // letter_id takes the new ID so the overlap queries below, which exclude
                    // c.LetterID != letter_id, behave the same for new and edited letters.
                    letter_id = the_record.LetterID;
                   

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // Loaded from the table, not a view, so the context tracks it and the
                    // assignments below become an update.
                    the_record = db.EMR_PatientLetters.Where(c => c.LetterID == letter_id).FirstOrDefault();
                    // An unknown ID is rejected instead of silently creating a record.
                    if (the_record == null) throw new Exception("System cannot find the record");
                }
                // The en-US culture fixes the AM/PM designators that the "tt" part of every parse
                // format below expects.
                CultureInfo provider = new CultureInfo("en-US");
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                // LastAction gets a fresh GUID on every save, whether new or edited.
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.VisitiID = visit_id;
                the_record.LetterTypeID = letter_type_id;
                the_record.Title = title;
                the_record.Body = body;

                the_record.ApprovedByID = approved_by_id;

                the_record.Status = status;
                the_record.DurationDate = hsa1_duration_days;
                // Case-insensitive: "true" or "TRUE" gives true, and any other text gives false. A
                // null value throws on ToLower and ends as an Error reply.
                the_record.CheckRevisit = (check_revisit.ToLower() =="true" ? true : false);
                the_record.CheckRevisitNo = (check_revisitno.ToLower() == "true" ? true : false);
                DateTime appdatetime = DateTime.Today;
                DateTime.TryParseExact(approved_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out appdatetime);
                // ApprovedOn is assigned whatever approved_on holds, even when it is empty, unlike
                // LetterOn below, which maps "" to null.
                the_record.ApprovedOn = appdatetime;
                // Only the empty string means no letter date here; the text "null" gets no special
                // handling, unlike the optional dates further down.
                if (letter_on == "")
                {
                    the_record.LetterOn = null;
                }
                else
                {
                    DateTime lettDate = DateTime.Today;
                    DateTime.TryParseExact(letter_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out lettDate);
                    the_record.LetterOn = lettDate;
                }




                the_record.ApprovalRemark = approval_remark;


                // Convert.ToBoolean accepts "true" or "false" in any case and gives false for
                // null. Any other text throws FormatException, and the save fails with an Error
                // reply.
                the_record.IsNeedHelper = Convert.ToBoolean(is_need_helper);
                the_record.HelperName = helper_name;
                the_record.HelperID = helper_id;

                the_record.CauseOfDeath = cause_of_death;
                the_record.NextOfKin = next_of_kin;
                the_record.Relationship = relationship;
                the_record.ReferralStationID = referralStation;
                the_record.Ward_HSA6_ID = ward_id;
                #region HSA1 Insert
                the_record.HSA2BirthType = hsa2_birth_type;
                the_record.HSA1Type = Has1type;
                the_record.DurationDate = hsa1_duration_days;
                the_record.ProvisionalDiagnosis = provisional_diagnosis;
                the_record.ClinicalFindings = clinical_findings;
                // Loaded from the EMR_Visits table rather than a view, so the status change
                // further down is tracked and saved with the letter. It is also used after the
                // save for the follow-up leave-day calls.
                var last_visit = db.EMR_Visits.Where(c => c.Active == true && c.VisitID == the_record.VisitiID).FirstOrDefault();

                // Each range date is checked against other active letters of the same visit; it is
                // rejected when it falls inside their stored range of the same kind, compared by
                // calendar day. Example: another letter of this visit covers day 1 to day 10. A
                // from date of day 5 satisfies 5 >= 1 and 5 <= 10 and is rejected with "Already
                // Applied!", while day 11 passes.
                if (fromdate != "" && fromdate != "null")
                {
                    DateTime from_Date = DateTime.Today;

                    DateTime.TryParseExact(fromdate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out from_Date);
                    the_record.FromDate = from_Date;

                    // The query runs against the database, so this letter's pending insert never
                    // appears in the results. Excluding letter_id keeps an edited letter from
                    // matching its own stored range.
                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true&&from_Date.Date >=c.FromDate.Value.Date && from_Date.Date <= c.ToDate.Value.Date && c.LetterID != letter_id).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    // An absent date clears any stored value, which matters on the update path.
                    the_record.FromDate = null;
                }
                // The to date gets the same check, so either end falling inside another letter's
                // range blocks the save.
                if (todate != "" && todate != "null")
                {
                    DateTime to = DateTime.Today;
                    DateTime.TryParseExact(todate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out to);
                    the_record.ToDate = to;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && to.Date >= c.FromDate.Value.Date && to.Date <= c.ToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.ToDate = null;
                }

                // Single dates such as CheckDate have no overlap check; they are only parsed and
                // stored, or cleared when absent.
                if (checkDate != "" && checkDate != "null")
                {
                    DateTime check_Date = DateTime.Today;

                    DateTime.TryParseExact(checkDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out check_Date);
                    the_record.CheckDate = check_Date;
                }
                else
                {
                    the_record.CheckDate = null;
                }

                if (returnToWorkDate != "" && returnToWorkDate != "null")
                {
                    DateTime returnToWork_Date = DateTime.Today;

                    DateTime.TryParseExact(returnToWorkDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out returnToWork_Date);
                    the_record.ReturnToWorkDate = returnToWork_Date;
                }
                else
                {
                    the_record.ReturnToWorkDate = null;
                }
                // Copied as given, with no handling of "" or "null".
                the_record.HSA2Type = HSA2Type;

                if (expectedBirthDate != "" && expectedBirthDate != "null")
                {
                    DateTime expected_birthDate = DateTime.Today;

                    DateTime.TryParseExact(expectedBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out expected_birthDate);
                    the_record.ExpectedBirthDate = expected_birthDate;
                }
                else
                {
                    the_record.ExpectedBirthDate =null;
                }

                

                // Same overlap rule as FromDate and ToDate, applied to the before-birth range
                // fields of other letters of this visit.
                if (beforeBirthFromDate != "" && beforeBirthFromDate != "null")
                {
                    DateTime beforeBFromDate = DateTime.Today;

                    DateTime.TryParseExact(beforeBirthFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out beforeBFromDate);
                    the_record.BeforeBirthFromDate = beforeBFromDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID!=letter_id && beforeBFromDate.Date >= c.BeforeBirthFromDate.Value.Date &&beforeBFromDate<=c.BeforeBirthToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.BeforeBirthFromDate = null;
                }
                // The before-birth end date is checked against the same stored range.
                if (beforeBirthToDate != "" && beforeBirthToDate != "null")
                {
                    DateTime beforeBToDate = DateTime.Today;

                    DateTime.TryParseExact(beforeBirthToDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out beforeBToDate);
                    the_record.BeforeBirthToDate = beforeBToDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && beforeBToDate.Date >= c.BeforeBirthFromDate.Value.Date && beforeBToDate.Date <= c.BeforeBirthToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.BeforeBirthToDate = null;
                }


                // Stored or cleared without any overlap check, like the accident and revisit dates
                // that follow.
                if (actualBirthDate != "" && actualBirthDate != "null")
                {
                    DateTime actual_BirthDate = DateTime.Today;

                    DateTime.TryParseExact(actualBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out actual_BirthDate);
                    the_record.ActualBirthDate = actual_BirthDate;
                }
                else
                {
                    the_record.ActualBirthDate = null;
                }
                if(accidental_date!="" && accidental_date != "null")
                {
                    DateTime accDate = DateTime.Today;
                    DateTime.TryParseExact(accidental_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out accDate);
                    the_record.AccidentDate = accDate;
                }
                else
                {
                    the_record.AccidentDate = null;
                }
                if(revisit_date != "" && revisit_date != "null")
                {
                    DateTime reviDate = DateTime.Today;
                    DateTime.TryParseExact(revisit_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out reviDate);
                    the_record.RevisitDate = reviDate;
                }
                else
                {
                    the_record.RevisitDate = null;
                }

                // Counts behave differently from dates. Only null or "" skip the assignment, which
                // leaves any stored value unchanged on update. Any non-numeric text, including
                // "null", makes int.Parse throw and the save fails.
                if (noOfBaby != null && noOfBaby != "")
                    the_record.NoOfBaby = int.Parse(noOfBaby);
                // Overlap rule again, this time for the after-birth range.
                if (afterBirthFromDate != "" && afterBirthFromDate != "null")
                {
                    DateTime afterBFromDate = DateTime.Today;
                    DateTime.TryParseExact(afterBirthFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out afterBFromDate);
                    the_record.AfterBirthFromDate = afterBFromDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && afterBFromDate.Date >= c.AfterBirthFromDate.Value.Date && afterBFromDate.Date <= c.AfterBirthToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.AfterBirthFromDate = null;
                }

                // The after-birth end date is checked against the same stored range.
                if (afterBirthToDate != "" && afterBirthToDate != "null")
                {
                    DateTime afterBToDate = DateTime.Today;
                    DateTime.TryParseExact(afterBirthToDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out afterBToDate);
                    the_record.AfterBirthToDate = afterBToDate;


                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && afterBToDate.Date >= c.AfterBirthFromDate.Value.Date && afterBToDate.Date <= c.AfterBirthToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.AfterBirthToDate = null;
                }

                if (adoptedDate != "" && adoptedDate != "null")
                {
                    DateTime adopDate = DateTime.Today;
                    DateTime.TryParseExact(adoptedDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out adopDate);
                    the_record.AdoptedDate = adopDate;
                }
                else
                {
                    the_record.AdoptedDate = null;
                }
                // Same rule as noOfBaby; month and day are parsed independently of each other.
                if (childAgeMonth != null && childAgeMonth!="")
                    the_record.ChildAgeMonth = int.Parse(childAgeMonth);
                if (childAgeDay != null && childAgeDay != "")
                    the_record.ChildAgeDay = int.Parse(childAgeDay);

                // Overlap rule for the adoption range; both its ends are checked.
                if (adoptedFromDate != "" && adoptedFromDate != "null")
                {
                    DateTime adoptedfromdate = DateTime.Today;
                    DateTime.TryParseExact(adoptedFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out adoptedfromdate);
                    the_record.AdoptedFromDate = adoptedfromdate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && adoptedfromdate.Date >= c.AdoptedFromDate.Value.Date && adoptedfromdate.Date <= c.AdoptedToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.AdoptedFromDate = null;
                }

                if (adoptedToDate != "" && adoptedToDate != "null")
                {
                    DateTime adoptedtoDate = DateTime.Today;
                    DateTime.TryParseExact(adoptedToDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out adoptedtoDate);
                    the_record.AdoptedToDate = adoptedtoDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && adoptedtoDate.Date >= c.AdoptedFromDate.Value.Date && adoptedtoDate.Date <= c.AdoptedToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.AdoptedToDate = null;
                }

                if (wifeExpBirthDate != "" && wifeExpBirthDate != "null")
                {
                    DateTime wifeExpectedbirthDate = DateTime.Today;
                    DateTime.TryParseExact(wifeExpBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out wifeExpectedbirthDate);
                    the_record.WifeExpBirthDate = wifeExpectedbirthDate;
                }
                else
                {
                    the_record.WifeExpBirthDate = null;
                }
                if (wifeBirthDate != "" && wifeBirthDate != "null")
                {
                    DateTime wifeBirthdate = DateTime.Today;
                    DateTime.TryParseExact(wifeBirthDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out wifeBirthdate);
                    the_record.WifeBirthDate = wifeBirthdate;
                }
                else
                {
                    the_record.WifeBirthDate = null;
                }

                // Same count rule as noOfBaby: a stored value survives when the input is null or
                // "".
                if (wifeNoOfBaby != null && wifeNoOfBaby != "")
                    the_record.WifeNoOfBaby = int.Parse(wifeNoOfBaby);

                // Overlap rule for the paternity range; both its ends are checked.
                if (paternityFromDate != "" && paternityFromDate != "null")
                {
                    DateTime PFromDate = DateTime.Today;
                    DateTime.TryParseExact(paternityFromDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out PFromDate);
                    the_record.PaternityFromDate = PFromDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && PFromDate.Date >= c.PaternityFromDate.Value.Date && PFromDate.Date <= c.PaternityToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.PaternityFromDate = null;
                }

                if (paternityToDate != "" && paternityToDate != "null")
                {
                    DateTime PToDate = DateTime.Today;
                    DateTime.TryParseExact(paternityToDate, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out PToDate);
                    the_record.PaternityToDate = PToDate;

                    s = db.EMR_PatientLetters.Where(c => c.VisitiID == visit_id && c.Active == true && c.LetterID != letter_id && PToDate.Date >= c.PaternityFromDate.Value.Date && PToDate.Date <= c.PaternityToDate.Value.Date).FirstOrDefault();
                    if (s != null)
                    {
                        throw new Exception("Already Applied!");
                    }
                }
                else
                {
                    the_record.PaternityToDate = null;
                }
                // Here absence means null, "" or the uppercase text "NULL", and it is stored as an
                // empty string rather than null.
                if (val_ChkHSA1 != "" && val_ChkHSA1 != null && val_ChkHSA1 != "NULL")
                    the_record.ChkHSA1 = val_ChkHSA1;
                else
                    the_record.ChkHSA1 = "";
                // Stored as text, defaulting to "false" under the same absence rule.
                if (isEdited != "" && isEdited != null && isEdited != "NULL")
                    the_record.isEdited = isEdited;
                else
                    the_record.isEdited = "false";
                #endregion

                // For these letter types the visit is marked "PrintedLeaveLetter". The change is
                // saved by the same SubmitChanges as the letter, so it is discarded if a later
                // check throws. If the visit was not found, nothing is marked.
                if (the_record.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" || the_record.LetterTypeID == "25e9ed48-1b75-4556-a17e-60d642130f80"
                    || the_record.LetterTypeID == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e" || the_record.LetterTypeID=="d027e5c7-6d0f-428f-8e61-eb2528d3b255" || the_record.LetterTypeID == "d496ecd4-b6bb-4430-824c-1f29f4112255")
                {
                    if (last_visit != null)
                    {
                        last_visit.Status = "PrintedLeaveLetter";
                    }
                }

                // Gender rules run after all fields are set but before saving, so a rejected
                // letter and the visit status change are both discarded. The comparison is
                // case-insensitive, and the rule is skipped when no visit view row is found. This
                // type and the next reject male patients.
                if (the_record.LetterTypeID == "bbd9eb05-f76c-4a24-85ec-15fdc59eaf3e")
                {
                    var patient_make_hsalaone = db.EMR_VisitForAllDataViews.Where(c => c.Active == true && c.VisitID == the_record.VisitiID).FirstOrDefault();
                    if (patient_make_hsalaone != null)
                    {
                        if(patient_make_hsalaone.Gender.ToLower()=="male")
                             throw new Exception("Only female can apply this letter.");
                    }
                }

                if(the_record.LetterTypeID== "25e9ed48-1b75-4556-a17e-60d642130f80")
                {
                    var patient_make_hsalaone = db.EMR_VisitForAllDataViews.Where(c => c.Active == true && c.VisitID == the_record.VisitiID).FirstOrDefault();
                    if (patient_make_hsalaone != null)
                    {
                        if (patient_make_hsalaone.Gender.ToLower() == "male")
                            throw new Exception("Only female can apply this letter.");
                    }
                }

                // The reverse rule: this type rejects female patients.
                if (the_record.LetterTypeID == "d027e5c7-6d0f-428f-8e61-eb2528d3b255")
                {
                    var patient_make_hsalaone = db.EMR_VisitForAllDataViews.Where(c => c.Active == true && c.VisitID == the_record.VisitiID).FirstOrDefault();
                    if (patient_make_hsalaone != null)
                    {
                        if (patient_make_hsalaone.Gender.ToLower() == "female")
                            throw new Exception("Only male can apply this letter.");
                    }
                }

                // Updates holds only entities that were loaded and then changed, so a new letter
                // produces no update log. OfType filters out the modified visit row. The modified
                // members must be read here, while the changes are still pending.
                var the_updated_record = db.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                if (the_updated_record != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_PatientLetters.GetModifiedMembers(the_updated_record).ToList(), letter_id, user_id) == false)
                    {
                    }
                }
                // Writes the letter and any visit status change in one submit. From here on, a
                // later exception still returns Error, but the letter stays saved.
                db.SubmitChanges();

                // Stays empty unless the HSA1Type branch below fills it, so the third reply field
                // is often "".
                string duration_day = "";
                // Follow-up leave-day processing for this letter type runs after the save, so the
                // letter is already stored when the helpers are called. last_visit must be
                // non-null here; otherwise the call throws and Error is returned even though the
                // letter was saved.
                if (the_record.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4")
                {
                    // The helper's result is only compared with "second"; any other value leads to
                    // no further action.
                    string hsa1_type = CheckHAS1LeaveDayChain(last_visit.PatientID, last_visit.SpecialityID, the_record.LetterID);

                    // duration_day is computed only when HSA1Type equals this fixed text exactly.
                    if (the_record.HSA1Type == "ယာယီမသန်စွမ်းမှု")
                    {
                        duration_day = CheckHSA1Type(last_visit.PatientID, last_visit.SpecialityID, the_record.LetterID);
                    }
                    if (hsa1_type == "second")
                    {
                        checksecondTime(last_visit.PatientID, last_visit.SpecialityID, the_record.LetterID);
                    }

                }
                // Three fields separated by "~": the status word, the saved LetterID and the
                // duration, which may be empty.
                return "Success~" + the_record.LetterID + "~"+ duration_day;


            }
            catch (Exception ex)
            {
                // Only the message is returned; the exception type and stack trace are dropped.
                return "Error~" + ex.Message;
            }


        }
    }
}
