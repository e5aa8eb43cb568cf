/*
 * Records approval decisions on patient letters, and sorts one fixed letter type into chains for
 * each patient and speciality. GiveApprovaltoLeaveLetter checks update access, sets the approval
 * status and remark on one active letter, and returns "Success~" or "Error~" with the message.
 * CheckHAS1LeaveDayChain walks the patient's earlier letters from newest to oldest and labels the
 * current letter "first" or "second". It adds up the inclusive leave days along the way and queues
 * approval rows from the configured steps. CheckHSA1Type and checksecondTime read the same letter
 * history to find a recent prior letter, or to count the "second" marks before this one. Each
 * method that reads the database opens its own data context, so calls share nothing but the
 * database.
 */
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_PatientLetter
    {

        /// <summary>
        /// Handles the three outcomes. A status of "true" in any letter case means Approved with
        /// the given remark. Otherwise a status1 of exactly "Pending" gives Pending, and any other
        /// value gives Cancel; these last two also set NeedApproved. Every exception, including a
        /// denied access check, is caught and returned as "Error~" followed by its message.
        /// </summary>
        public static string GiveApprovaltoLeaveLetter(string status, string letterID, string RequestID, string remark, string status1)
        {
            LINQ_EMRDataContext _EMR_PL = new LINQ_EMRDataContext();
            try
            {
                // The access check runs before the letter is loaded. A denial throws "No Access.",
                // which the catch turns into "Error~No Access.".
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,RequestID, "update")) throw new Exception("No Access.");
                //get PatientLetter to compare
                EMR_PatientLetter _EMR_GL = new EMR_PatientLetter();
                // Only an active letter matches. If none is found, FirstOrDefault gives null and
                // the method returns an error without saving anything.
                _EMR_GL = _EMR_PL.EMR_PatientLetters.Where(c => c.LetterID == letterID && c.Active == true).FirstOrDefault();
                if (_EMR_GL == null) return "Error~We can't find";

                if (status.ToLower() == "true")
                {
                    if (remark == "SSB HO ဘက်မှ Approved ပေးလိုက်ပါသည်။")
                    {
                        _EMR_GL.ApprovedNeedText = "SSB HO ဘက်မှ Approved ပေးလိုက်ပါသည်။";
                        _EMR_GL.ApprovedStatus = "Approved";
                    }
                    else
                    {
                        _EMR_GL.ApprovedNeedText = remark;
                        _EMR_GL.ApprovedStatus = "Approved";
                    }
                   
                }
                else
                {
                    // The comparison is case-sensitive, so "pending" or any other text is recorded
                    // as Cancel.
                    if (status1 == "Pending")
                    {
                        _EMR_GL.ApprovedStatus = "Pending";
                    }
                    else
                    {
                        _EMR_GL.ApprovedStatus = "Cancel";
                    }
                    _EMR_GL.ApprovedNeedText = remark;
                    _EMR_GL.NeedApproved = true;
                }
                //write Data 
                
                _EMR_GL.ModifiedOn = DateTime.Now;
                _EMR_GL.ModifiedBy = RequestID;
                // A fresh GUID is stored as LastAction on every save, so each write leaves a new
                // change marker.
                _EMR_GL.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update and throws a
                // ChangeConflictException only afterwards. The catch below reports that exception
                // as an error string.
                _EMR_PL.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Returns the letter's ChkHSA1 label after saving it. If FromDate is three or more months
        /// before today, "Due Date Leave" approval steps are queued whatever the day total.
        /// Otherwise approval steps are queued only when the chain's summed days exceed 182.
        /// </summary>
        public static string CheckHAS1LeaveDayChain(string patientID,string DiseaseCode, string patientLetterID)
        {
            // Only approval steps whose State equals this value are flagged as the current task.
            int State = 1;//EMR_APPStep
            LINQ_EMRDataContext _EMR = new LINQ_EMRDataContext();
            decimal day=0;

            // Precondition: patientLetterID must name an active letter, because Letter is used
            // below without a null check.
            EMR_PatientLetter Letter = _EMR.EMR_PatientLetters.Where(c => c.Active == true && c.LetterID == patientLetterID).FirstOrDefault();
            int i = 0;

            // For example, a letter that started four months ago takes this branch, while one that
            // started two months ago falls through to the day-total rule.
            if (Letter.FromDate.HasValue && Letter.FromDate.Value.Date <= DateTime.Now.Date.AddMonths(-3))
            {
                Letter.NeedApproved = true;
                Letter.ApprovedStatus = "Waiting";
                // Approval rows are created only once for each letter. If any active approval
                // already refers to it, none are added, but the status is still reset to Waiting.
                int apprCheck = _EMR.EMR_Approvals.Where(c => c.Active == true && c.RefID == patientLetterID).Count();
                if (apprCheck == 0)
                {
                    // Steps are ordered by State. Letter.APPConfigID and ApprovedNeedText are
                    // overwritten on every pass, so they end up holding the values of the last
                    // step.
                    var stateda = _EMR.EMR_APPStepViews.Where(c => c.Active == true && c.AppConfigType == "HSA1"&&c.AppConfigSubType=="Due Date Leave").OrderBy(x => x.State).ToList();
                    foreach (var st in stateda)
                    {
                        EMR_Approval appr = new EMR_Approval();
                        appr.ApproveID = Guid.NewGuid().ToString();
                        appr.APPConfigID = st.AppConfigID;
                        appr.ApprovalStepID = st.ApprovalStepID;
                        appr.ApprovedStatus = "New";
                        appr.ApprovedRemark = "";
                        appr.RefID = Letter.LetterID;
                        appr.ApprovedOn = null;
                        appr.AppUserID = null;
                        appr.Active = true;
                        appr.CreatedBy = Letter.CreatedBy;
                        appr.CreatedOn = DateTime.Now;
                        appr.ModifiedOn = DateTime.Now;
                        appr.ModifiedBy = Letter.ModifiedBy;
                        appr.LastAction = Guid.NewGuid().ToString();
                        appr.RefType = "HSA1";
                        Letter.APPConfigID = st.AppConfigID;
                        Letter.ApprovedNeedText = st.Remark;
                        if (st.State == State)
                        {
                            appr.CorrentTask = true;
                        }
                        // The inserts stay pending until the single SubmitChanges at the end of
                        // the method.
                        _EMR.EMR_Approvals.InsertOnSubmit(appr);

                    }

                }
                NeedApproval(true);
                // Lists active letters of the fixed type for this patient and speciality that
                // start on or before this letter, newest first. The code expects this list to have
                // at least one entry.
                var _reportEMRLetter = _EMR.EMR_PatientLetterViews.Where(c => c.Active == true && c.PatientID == patientID && c.SpecialityID == DiseaseCode && c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" && c.FromDate.Value.Date <= Letter.FromDate.Value.Date).OrderByDescending(x => x.FromDate).ToList(); ;

                // Day counts are inclusive. A letter running from the 1st to the 10th counts as 10
                // days, and a one-day letter counts as 1.
                day = day + (_reportEMRLetter[i].ToDate.Value.Date - _reportEMRLetter[i].FromDate.Value.Date).Days + 1;
                // Setting i to -2 and then incrementing makes i equal -1, which fails the !(i < 0)
                // test and ends the loop. For example, take A (10 days), then B (5 days,
                // "second"), then C ("third"). The total starts at 10, B adds 5 and labels this
                // letter "second", and C stops the walk, leaving 15.
                while (i < _reportEMRLetter.Count - 1 && !(i < 0))
                {
                    TimeSpan dateDiff = _reportEMRLetter[i].FromDate.Value.Date - _reportEMRLetter[i + 1].ToDate.Value.Date;
                    // An older letter marked "firstNlast" or "third" closes the chain. It is not
                    // counted and stops the walk.
                    if (_reportEMRLetter[i + 1].ChkHSA1 != "firstNlast" && _reportEMRLetter[i + 1].ChkHSA1 != "third")
                    {
                        if(i==0)
                        {
                            // The label is written only when it is null or a single space, so a
                            // label set earlier is kept.
                            if ( Letter.ChkHSA1 == " "|| Letter.ChkHSA1 == null)
                            {
                                Letter.ChkHSA1 = "second";
                            }
                        }
                        day = day + (_reportEMRLetter[i + 1].ToDate.Value.Date - _reportEMRLetter[i + 1].FromDate.Value.Date).Days + 1;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            if (Letter.ChkHSA1 == " " || Letter.ChkHSA1 == null)
                            {
                                // When the letter just before this one closes a chain, this letter
                                // starts a new chain.
                                Letter.ChkHSA1 = "first";
                            }
                        }
                        i = -2;
                    }
                    i++;
                }
                // When the history holds only one letter, the loop never runs, so that letter is
                // labelled here.
                if(_reportEMRLetter.Count==1)
                {
                    if (Letter.ChkHSA1 == " " || Letter.ChkHSA1 == null)
                    {
                        Letter.ChkHSA1 = "first";
                    }
                }
            }
            else
            {
                // This is the same chain walk as the older-letter branch, but here the summed days
                // decide whether approval is needed.
                var _reportEMRLetter = _EMR.EMR_PatientLetterViews.Where(c => c.Active == true && c.PatientID == patientID && c.SpecialityID == DiseaseCode && c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" && c.FromDate.Value.Date <= Letter.FromDate.Value.Date).OrderByDescending(x => x.FromDate).ToList(); ;

                day = day + (_reportEMRLetter[i].ToDate.Value.Date - _reportEMRLetter[i].FromDate.Value.Date).Days + 1;
                while (i < _reportEMRLetter.Count - 1 && !(i < 0))
                {
                    TimeSpan dateDiff = _reportEMRLetter[i].FromDate.Value.Date - _reportEMRLetter[i + 1].ToDate.Value.Date;
                    if (_reportEMRLetter[i + 1].ChkHSA1 != "firstNlast" && _reportEMRLetter[i + 1].ChkHSA1 != "third")
                    {
                        if (i == 0)
                        {
                            if (Letter.ChkHSA1 == " " || Letter.ChkHSA1 == null)
                            {
                                Letter.ChkHSA1 = "second";
                            }
                        }
                        day = day + (_reportEMRLetter[i + 1].ToDate.Value.Date - _reportEMRLetter[i + 1].FromDate.Value.Date).Days + 1;
                    }
                    else
                    {

                        if (i == 0)
                        {
                            if (Letter.ChkHSA1 == " " || Letter.ChkHSA1 == null)
                            {
                                Letter.ChkHSA1 = "first";
                            }
                        }
                        i = -2;
                    }
                    i++;
                }
                if (_reportEMRLetter.Count == 1)
                {
                    if (Letter.ChkHSA1 == " " || Letter.ChkHSA1 == null)
                    {
                        Letter.ChkHSA1 = "first";
                    }
                }

                // The limit is strict. For example, 120 + 70 = 190 days queues approval, while
                // exactly 182 days does not.
                if (day > 182) 
                {
                    Letter.NeedApproved = true;
                    NeedApproval(true);
                    Letter.ApprovedStatus = "Waiting";
                    int apprCheck = _EMR.EMR_Approvals.Where(c => c.Active == true && c.RefID ==  patientLetterID).Count();
                    if (apprCheck == 0)
                    {
                        // Uses the same step logic as the older-letter branch, but takes its steps
                        // from the "Over Leave Duration" configuration.
                        var stateda = _EMR.EMR_APPStepViews.Where(c => c.Active == true && c.AppConfigType == "HSA1"&&c.AppConfigSubType=="Over Leave Duration").OrderBy(x => x.State).ToList();
                        foreach (var st in stateda)
                        {
                            EMR_Approval appr = new EMR_Approval();
                            appr.ApproveID = Guid.NewGuid().ToString();
                            appr.APPConfigID = st.AppConfigID;
                            appr.ApprovalStepID = st.ApprovalStepID;
                            appr.ApprovedStatus = "New";
                            appr.ApprovedRemark = "";
                            appr.RefID = Letter.LetterID;
                            appr.ApprovedOn = null;
                            appr.AppUserID = null;
                            appr.Active = true;
                            appr.CreatedBy = Letter.CreatedBy;
                            appr.CreatedOn = DateTime.Now;
                            appr.ModifiedOn = DateTime.Now;
                            appr.ModifiedBy = Letter.ModifiedBy;
                            appr.LastAction = Guid.NewGuid().ToString();
                            appr.RefType = "HSA1";
                            Letter.APPConfigID = st.AppConfigID;
                            Letter.ApprovedNeedText = st.Remark;
                            if (st.State == State)
                            {
                                appr.CorrentTask = true;
                            }
                            _EMR.EMR_Approvals.InsertOnSubmit(appr);

                        }

                    }

                }
                else
                {
                    // Below the limit, the need flag and text are cleared, but ApprovedStatus is
                    // left unchanged.
                    Letter.NeedApproved = false;
                    NeedApproval(false);
                    Letter.ApprovedNeedText = "";
                }
            }
        
            // A single SubmitChanges saves the label, the flags and any queued approvals together.
            _EMR.SubmitChanges();
            return Letter.ChkHSA1;
        }
        public static void NeedApproval(bool isNeed)
        {
 
        }
        public static void HAS1Type(string Type)
        {

        }
        /// <summary>
        /// Looks at letters created on or before this one, leaving out cancelled ones, ordered
        /// newest first. It returns the second letter's ID when the newest one starts at most 42
        /// days after that letter ends and that letter's HSA1Type matches the fixed text; otherwise
        /// it returns an empty string. For example, a gap of 40 days between those dates qualifies.
        /// </summary>
        public static string CheckHSA1Type(string patientID, string DiseaseCode,string LetterID)
        {
            LINQ_EMRDataContext _EMR = new LINQ_EMRDataContext();
            EMR_PatientLetter Letter = _EMR.EMR_PatientLetters.Where(c => c.Active == true && c.LetterID == LetterID).FirstOrDefault();
            List<EMR_PatientLetterView> _reportEMRLetter = _EMR.EMR_PatientLetterViews.Where(c => c.Active == true && c.PatientID == patientID && c.SpecialityID == DiseaseCode && c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" && c.CreatedOn.Date <= Letter.CreatedOn.Date&&c.Status!="Cancel").OrderByDescending(x => x.FromDate).ToList();
            if (_reportEMRLetter.Count >= 2)
            {
                if (_reportEMRLetter[0].FromDate.Value.Date - _reportEMRLetter[1].ToDate.Value.Date <= TimeSpan.FromDays(42))
                {
                    if(_reportEMRLetter[1].HSA1Type== "မကျန်းမာမှု")
                    {
                        return _reportEMRLetter[1].LetterID;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
           
        }
        /// <summary>
        /// Starting from the newest letter, each older neighbour marked "second" adds 1, or 2 if
        /// the letter after it is "first". Any other label ends the walk. For example, with
        /// [current, "second", "first"] the count is 2, and that count is saved as
        /// SecondCheckHASTime.
        /// </summary>
        public static void checksecondTime(string patientID, string DiseaseCode, string LetterID)
        {
            LINQ_EMRDataContext _EMR = new LINQ_EMRDataContext();

            EMR_PatientLetter Letter = _EMR.EMR_PatientLetters.Where(c => c.Active == true && c.LetterID == LetterID).FirstOrDefault();
            // Filters by creation date, as CheckHSA1Type does, but keeps cancelled letters in the
            // list.
            List<EMR_PatientLetterView> _reportEMRLetter = _EMR.EMR_PatientLetterViews.Where(c => c.Active == true && c.PatientID == patientID && c.SpecialityID == DiseaseCode && c.LetterTypeID == "003ffbb8-6079-4d32-b478-b769fa1b38a4" && c.CreatedOn.Date <= Letter.CreatedOn.Date).OrderByDescending(x => x.FromDate).ToList();
            int state = 0;

            decimal day = 0;
            int i = 0;
            day = day + (_reportEMRLetter[i].ToDate.Value.Date - _reportEMRLetter[i].FromDate.Value.Date).Days + 1;
            while (i < _reportEMRLetter.Count - 1 && !(i < 0))
            {

                if (_reportEMRLetter.Count > 1)
                {
                    if (_reportEMRLetter[i + 1].ChkHSA1 == "second")
                    {
                        if (_reportEMRLetter[i + 2].ChkHSA1 == "first")
                        {
                            state = state + 2;
                        }
                        else
                        {
                            state = state + 1;
                        }
                    }
                    else
                    {
                        i = -2;
                    }
                }
                else
                {
                    i = -2;
                }
                i++;
            }

            Letter.SecondCheckHASTime = state;
            _EMR.SubmitChanges();
        }
    }
}
