/*
 * Reads and advances a multi-stage approval chain for a patient letter. The chain is stored as
 * EMR_Approvals rows and read through EMR_ApprovalViews, which add a numeric State and an IsEnd
 * flag for each stage. GetAllApprovalJSONbyRef returns one letter's active stages as JSON, ordered
 * by State. DoApproved applies a decision to one stage and passes it on to the letter through
 * Controller_EMR_PatientLetter.GiveApprovaltoLeaveLetter. It then moves the current-task flag
 * backward or forward by editing the stages whose State is one or two below, or one above, the
 * decided stage, and saves every row edit with a single SubmitChanges at the end.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using System.Data.Linq;



namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Stateless helper; each method creates its own LINQ_EMRDataContext, so no rows or changes are
    /// shared between calls.
    /// </summary>
    public class Controller_Approval
    {
        /// <summary>
        /// Finds the active letter whose LetterID equals ref_id, then returns every active approval
        /// view row for that RefID whose APPConfigID matches the letter's, serialized as a JSON
        /// array. RequestID is not read. When no view rows match, the result is "[]".
        /// </summary>
        public static string GetAllApprovalJSONbyRef(string ref_id,string RequestID)
        {

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // The letter's APPConfigID narrows the next query, so stages that share this RefID but
            // belong to another approval configuration are left out.
            var the_record = (from c in db.EMR_PatientLetters
                              where c.Active == true && c.LetterID == ref_id
                              select c).FirstOrDefault();


            // Sorting by State puts the stages in chain order, for example States 1, 2, 3 for a
            // three-level chain.
            var objsv = (from c in db.EMR_ApprovalViews
                         where c.Active == true && c.RefID == ref_id 
                         && c.APPConfigID == the_record.APPConfigID
                         orderby c.State
                         select c).ToList();
            string result = new JavaScriptSerializer().Serialize(objsv);

            return result;

        }

        /// <summary>
        /// Records one decision on the approval row whose ApproveID is id. A status of "Rejected"
        /// or "Pending" moves the chain back, and any other value is treated as an approval and
        /// moves it forward. ref_id names the letter whose chain changes, and RequestID is stored
        /// as the acting user. Returns "Success" in every case; when no active row matches id,
        /// nothing is changed or saved.
        /// </summary>
        public static string DoApproved(string id, string ref_id, string status, string remark,string RequestID)
        {
            // Offsets used to reach neighbouring stages by their State number.
            int oneStep = 1;
            int twoSteps = 2;

            var keys = new
            {
                id = id,
                ref_id = ref_id
            };

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            var rec_Approval = (from c in db.EMR_Approvals
                                where c.Active == true && c.ApproveID == keys.id
                                select c).FirstOrDefault();

            // Captured before the status is overwritten below, so the approval branch can tell
            // that this stage was Pending before this call.
            bool ispending = rec_Approval != null && rec_Approval.ApprovedStatus == "Pending";

            if (rec_Approval != null) //Existed  in db
            {

                // Rejection closes this stage and hands the task back to the stage just below it.
                if (status == "Rejected") // for Rejected
                {

                    // The stage keeps the rejection together with its remark, user and time, and
                    // stops being the current task.
                    rec_Approval.ApprovedStatus = status;
                    rec_Approval.CorrentTask = false;
                    rec_Approval.AppUserID = RequestID;
                    rec_Approval.Remark = remark;
                    rec_Approval.ApprovedOn = DateTime.Now;


                    //get the approval id that only approved_id
                    var recordView = (from c in db.EMR_ApprovalViews
                                      where c.Active == true
                                      && c.ApproveID == keys.id
                                      select c).FirstOrDefault();


                    //if last approve is rejected
                    if (recordView != null && recordView.IsEnd == true && remark == "")
                    {
                        // Used only when the rejected stage is the last one (IsEnd) and no remark
                        // was given. rec_Approval.Remark was already set from the original value,
                        // so only the letter receives this fixed text.
                        remark = "Head Office ဘက်မှ Approved မပေးနိုင်ပါ။";
                    }



                    //Leave Letter to have tutor again
                    Controller_EMR_PatientLetter.GiveApprovaltoLeaveLetter("false", keys.ref_id, RequestID, remark, status);



                    // The stage one State below becomes current again; for example, rejecting at
                    // State 3 looks up State 2.
                    var previousTaskState = recordView.State - oneStep;
                    var the_previous_recordView = (from c in db.EMR_ApprovalViews
                                                   where c.Active == true && c.RefID == keys.ref_id
                                                   && c.State == previousTaskState
                                                   select c).FirstOrDefault();

                    if (the_previous_recordView != null)
                    {
                        // The view row only maps a State to an ApproveID; the edit itself is made
                        // on the matching EMR_Approvals row, which the context tracks for saving.
                        var rec_previous_record = (from c in db.EMR_Approvals
                                                where c.Active == true && c.ApproveID == the_previous_recordView.ApproveID
                                                select c).FirstOrDefault();

                        if (rec_previous_record != null)
                        {
                            // Status "New" makes the earlier approver see the letter as a fresh
                            // item again.
                            rec_previous_record.CorrentTask = true;
                            rec_previous_record.ApprovedStatus = "New";
                        }
                    }



                }
                else if (status == "Pending") // for Pending to return
                {
                    // Unlike rejection, the stage stays the current task, and the two stages below
                    // it are reopened as well.
                    rec_Approval.ApprovedStatus = status;
                    rec_Approval.CorrentTask = true;
                    rec_Approval.AppUserID = RequestID;
                    rec_Approval.Remark = remark;
                    rec_Approval.ApprovedOn = DateTime.Now;




                    //backward 1 step for Pending
                    var recordView1 = (from c in db.EMR_ApprovalViews
                                      where c.Active == true
                                      && c.ApproveID == keys.id
                                      select c).FirstOrDefault();


                    //if last approve is pending
                    if (recordView1!=null && recordView1.IsEnd == true && remark=="")
                    {
                        // Same rule as for rejection: the fixed text is used only at the last
                        // stage with an empty remark, and only the letter receives it.
                        remark = "Head Office ဘက်မှ Pending သတ်မှတ်ထားပါသည်။";
                    }



                    //Leave Letter to have tutor again
                    Controller_EMR_PatientLetter.GiveApprovaltoLeaveLetter("false", keys.ref_id, RequestID, remark,status);




                    // Pending reopens the two stages below this one; for example, pending at State
                    // 4 marks States 3 and 2 as current with status "Pending".
                    var previousTaskState = recordView1.State - oneStep;
                    var the_previous_recordView = (from c in db.EMR_ApprovalViews
                                            where c.Active == true && c.RefID == keys.ref_id 
                                            && c.State == previousTaskState
                                            select c).FirstOrDefault();

                     if (the_previous_recordView != null)
                    {
                        var rec_previous_record = (from c in db.EMR_Approvals
                                                where c.Active == true && c.ApproveID == the_previous_recordView.ApproveID
                                                select c).FirstOrDefault();

                        if (rec_previous_record != null)
                        {
                            rec_previous_record.CorrentTask = true;
                            rec_previous_record.ApprovedStatus = "Pending";
                        }
                    }



                    //upperprevious task
                    var upperpreviousTaskState = recordView1.State - twoSteps;
                    var the_upperprevious_recordView = (from c in db.EMR_ApprovalViews
                                            where c.Active == true && c.RefID == keys.ref_id
                                            && c.State == upperpreviousTaskState
                                            select c).FirstOrDefault();

                    // For a stage at State 1 or 2, one or both lookups find no row and are
                    // skipped.
                    if (the_upperprevious_recordView != null)
                    {
                        var rec_upperprevious_record = (from c in db.EMR_Approvals
                                                where c.Active == true && c.ApproveID == the_upperprevious_recordView.ApproveID
                                                select c).FirstOrDefault();

                        if (rec_upperprevious_record != null)
                        {
                            rec_upperprevious_record.CorrentTask = true;
                            rec_upperprevious_record.ApprovedStatus = "Pending";
                        }
                    }


                }
                else //for Approved
                {


                    // Approval closes this stage, and the stage one State above becomes the
                    // current task.
                    rec_Approval.ApprovedStatus = status;
                    rec_Approval.CorrentTask = false;
                    rec_Approval.AppUserID = RequestID;
                    rec_Approval.Remark= remark;
                    rec_Approval.ApprovedOn = DateTime.Now;

                    //forward 1 step
                    var recordView1 = (from c in db.EMR_ApprovalViews
                                      where c.Active == true
                                      && c.ApproveID == keys.id
                                      select c).FirstOrDefault();


                    //if last approve is approved
                    if (recordView1 != null && recordView1.IsEnd == true)
                    {
                        // At the last stage the remark sent to the letter is replaced by a fixed
                        // message even when a remark was given, unlike the reject and pending
                        // branches.
                        remark = "Head Office ဘက်မှ Approved ပေးလိုက်ပါသည်။";
                    }



                    //Leave Letter to have tutor again
                    Controller_EMR_PatientLetter.GiveApprovaltoLeaveLetter("true", keys.ref_id, RequestID, remark, status);




                    // For example, approving State 2 activates State 3. At the last stage no such
                    // row exists, so no stage is activated.
                    var crrenttask = recordView1.State + oneStep;
                    var the_upper_recordView = (from c in db.EMR_ApprovalViews
                                         where c.Active == true && c.RefID == keys.ref_id
                                         && c.State == crrenttask
                                         select c).FirstOrDefault();

                     if (the_upper_recordView != null)
                    {
                        var rec_upper_record = (from c in db.EMR_Approvals
                                                where c.Active == true && c.ApproveID == the_upper_recordView.ApproveID
                                                select c).FirstOrDefault();

                        rec_upper_record.CorrentTask = true;

                        // Only a next stage left as "Rejected" by an earlier round is reset; any
                        // other status on it, such as "Pending", is kept.
                        if (rec_upper_record.ApprovedStatus == "Rejected")
                        {

                            rec_upper_record.ApprovedStatus = "New"; //for Patient or Coordinator does not see this in for approval so RESET


                        }


                    }


                    // While this stage was Pending, the pending branch had reopened the two stages
                    // below it. Approving now closes them again as Approved with the current time,
                    // so only the next stage up remains current.
                    if (ispending)
                    {


                        //previous task
                        var previousTaskState = recordView1.State - oneStep;
                        var the_previous_recordView = (from c in db.EMR_ApprovalViews
                                                       where c.Active == true && c.RefID == keys.ref_id
                                                       && c.State == previousTaskState
                                                       select c).FirstOrDefault();

                        if (the_previous_recordView != null)
                        {
                            var f_previous_record = (from c in db.EMR_Approvals
                                                     where c.Active == true && c.ApproveID == the_previous_recordView.ApproveID
                                                     select c).FirstOrDefault();

                            if (f_previous_record != null)
                            {
                                f_previous_record.CorrentTask = false;
                                f_previous_record.ApprovedStatus = "Approved";
                                f_previous_record.ApprovedOn = DateTime.Now;
                            }
                        }



                        //upperprevious task
                        var previousTaskState2 = recordView1.State - twoSteps;
                        // The stage two States below, matching the second stage reopened by the
                        // pending branch; it is skipped when no such State exists.
                        var the_previous_recordView2 = (from c in db.EMR_ApprovalViews
                                                        where c.Active == true && c.RefID == keys.ref_id
                                                        && c.State == previousTaskState2
                                                        select c).FirstOrDefault();

                        if (the_previous_recordView2 != null)
                        {
                            var f_previous_record2 = (from c in db.EMR_Approvals
                                                      where c.Active == true && c.ApproveID == the_previous_recordView2.ApproveID
                                                      select c).FirstOrDefault();

                            if (f_previous_record2 != null)
                            {
                                f_previous_record2.CorrentTask = false;
                                f_previous_record2.ApprovedStatus = "Approved";
                                f_previous_record2.ApprovedOn = DateTime.Now;
                            }
                        }


                    }



                }





                // Every row edit made through db in the chosen branch is written here in one call.
                db.SubmitChanges();

            }

            // Returned in every case, including when no approval row matched id and nothing was
            // saved.
            return "Success";
        }
    }
}
