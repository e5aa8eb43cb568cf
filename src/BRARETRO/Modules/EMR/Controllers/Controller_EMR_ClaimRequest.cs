/*
 * Reads and soft-deletes claim records held in the tables and views of LINQ_EMRDataContext. Every
 * method first asks Controller_User_Access.CheckProgramAccess whether RequestID has "read" or
 * "delete" rights under AccessProgramCode. The readers throw when refused, while the deleters
 * return a message string instead. Readers return only rows whose Active flag is true, so records
 * the deleters mark inactive disappear from them. Deleting stamps who changed a row and when, and
 * deleting a single item then recomputes its parent's TotalCost from the items still active.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// Returns every active general claim request view row, oldest CreatedOn first. ToList runs
        /// the query before returning, so the caller gets a filled list, which is empty when no row
        /// is active.
        /// </summary>
        public static List<EMR_ClaimRequestView> GetAllClaimRequest(string RequestID)
        {
            // A refusal throws here, before any data context is made, so callers of the read
            // methods must catch it; unlike the delete methods, no message string is returned.
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_ClaimRequestViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        /// <summary>
        /// Same steps as GetAllClaimRequest, over the MMU claim request view.
        /// </summary>
        public static List<EMR_MMU_ClaimRequestView> GetAllMMUClaimRequest(string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_MMU_ClaimRequestViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        /// <summary>
        /// Looks up one active claim request view row by ID. FirstOrDefault yields null when the ID
        /// is unknown or the row has been soft-deleted, so callers must check for null.
        /// </summary>
        public static EMR_ClaimRequestView GetClaimRequest(string claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_ClaimRequestViews.Where(c => c.ClaimRequestID == claim_request_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// The single-record getters from here on share one pattern: a read check, then the first
        /// active row of one view whose ID column equals the given ID, or null if there is none.
        /// </summary>
        public static EMR_Capitation_OG_OPDView GetCapOGOPDClaimRequest(string capi_og_opd_claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_Capitation_OG_OPDViews.Where(c => c.CapOGOPDID == capi_og_opd_claim_request_id && c.Active == true).FirstOrDefault();
        }

        public static EMR_FeeForServiceDrugClaimView GetFFSDrugClaimRequest(string ffs_claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_FeeForServiceDrugClaimViews.Where(c => c.FeeForServiceID == ffs_claim_request_id && c.Active == true).FirstOrDefault();
        }

        public static EMR_MMU_ClaimRequestView GetMMUClaimRequest(string mmu_claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_MMU_ClaimRequestViews.Where(c => c.MMU_ClaimRequestID == mmu_claim_request_id && c.Active == true).FirstOrDefault();
        }

        public static EMR_FeeForService_OPDView GetFFSOPDClaimRequest(string ffs_opd_claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_FeeForService_OPDViews.Where(c => c.FeeForServiceID == ffs_opd_claim_request_id && c.Active == true).FirstOrDefault();
        }

        public static EMR_FeeForService_OG_OPDView GetFFSOGOPDClaimRequest(string ffs_og_opd_claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_FeeForService_OG_OPDViews.Where(c => c.FeeForServiceID == ffs_og_opd_claim_request_id && c.Active == true).FirstOrDefault();
        }

        public static EMR_LabClaimView GetLabClaimRequest(string lab_claim_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_LabClaimViews.Where(c => c.LabClaimID == lab_claim_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Queries the same view, column and filter as GetFFSOPDClaimRequest, so both return the
        /// same row for the same ID.
        /// </summary>
        public static EMR_FeeForService_OPDView GetOPDClaimRequest(string claim_request_id, string RequestID)
        {
            bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!claim_right_program_permission) { throw new Exception("Error : You don't have permission to view this record."); }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_FeeForService_OPDViews.Where(c => c.FeeForServiceID == claim_request_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft-deletes a claim request header and then each of its active items. Results are
        /// strings, "Success~" or "Error~" followed by a reason, so callers can split on the tilde.
        /// </summary>
        public static string DeleteClaimRequest(string claim_request_id, string user_id, string RequestID)
        {
            // Created outside the try, so a failure while constructing the context reaches the
            // caller as an exception rather than as a string.
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                // The check runs inside the try, so an exception thrown by it comes back as an
                // "Error~" string. A plain refusal returns a message with a colon and no tilde,
                // unlike the other results.
                bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete");
                if (!claim_right_program_permission) { return "Error : You don't have permission to delete this record."; }

                EMR_ClaimRequest schedule = new EMR_ClaimRequest();
                // Only an active header matches, so deleting the same ID twice returns "Error~We
                // can't find" the second time.
                schedule = db.EMR_ClaimRequests.Where(c => c.ClaimRequestID == claim_request_id && c.Active == true).FirstOrDefault();
                if (schedule == null) { return "Error~We can't find"; }
                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                // A fresh GUID in LastAction gives every write a distinct marker value.
                schedule.LastAction = Guid.NewGuid().ToString();
                // The header is written before its items. With ContinueOnConflict, LINQ to SQL
                // attempts all pending updates and then throws a ChangeConflictException if any
                // conflicted, which lands in the catch. Because the header is already stored by
                // then, a later failure among the items leaves it inactive while some items stay
                // active.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                // Items are matched on the loaded header's ID, and this query reads the database,
                // so only items still active there are touched.
                List<EMR_ClaimRequestItem> items = db.EMR_ClaimRequestItems.Where(c => c.Active == true && c.ClaimRequestID == schedule.ClaimRequestID).ToList();
                foreach (EMR_ClaimRequestItem item in items)
                {
                    item.Active = false;
                    item.ModifiedOn = DateTime.Now;
                    item.ModifiedBy = user_id;
                    item.LastAction = Guid.NewGuid().ToString();
                    // Each item is submitted on its own, so items written before a failing one
                    // stay inactive.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                // Any exception inside the try, such as a failed submit, becomes "Error~" plus the
                // exception message; nothing is rethrown.
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Soft-deletes one claim request item and then recalculates the TotalCost of its parent
        /// claim request.
        /// </summary>
        public static string DeleteClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete");
                if (!claim_right_program_permission) { return "Error : You don't have permission to delete this record."; }

                EMR_ClaimRequestItem schedule = new EMR_ClaimRequestItem();
                schedule = db.EMR_ClaimRequestItems.Where(c => c.ClaimRequestItemID == claim_request_item_id && c.Active == true).FirstOrDefault();
                // Only an active item matches, so a second delete of the same ID returns "Error~We
                // can't find" and does not touch the parent total.
                if (schedule == null) { return "Error~We can't find"; }
                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = Guid.NewGuid().ToString();
                // This submit must come before the total is recalculated: the sum below is a
                // database query and would still count this item if its change were only pending
                // in the context.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                // The parent is looked up only among active headers. If it was already deleted,
                // its total is left unchanged and the method still returns success.
                EMR_ClaimRequest claim_request_record = db.EMR_ClaimRequests.Where(c => c.Active == true && c.ClaimRequestID == schedule.ClaimRequestID).FirstOrDefault();
                if (claim_request_record != null)
                {
                    // Sums TotalCost of the parent's active items in the database. For example,
                    // with items costing 100, 50 and 25, deleting the 50 item gives 125. When the
                    // last active item is deleted, the sum comes back null and ?? 0 sets the total
                    // to 0.
                    claim_request_record.TotalCost = db.EMR_ClaimRequestItems.Where(c => c.Active == true && c.ClaimRequestID == claim_request_record.ClaimRequestID).Sum(c => c.TotalCost) ?? 0;
                    // Plain SubmitChanges uses the default conflict mode, which stops at the first
                    // conflict; the thrown exception is turned into an "Error~" string, while the
                    // item's deactivation is already stored.
                    db.SubmitChanges();
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same steps as DeleteClaimRequestItem, over the MMU item and header tables, linked by
        /// MMU_ClaimRequestID.
        /// </summary>
        public static string DeleteMMUClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete");
                if (!claim_right_program_permission) { return "Error : You don't have permission to delete this record."; }

                EMR_MMU_ClaimRequestItem schedule = new EMR_MMU_ClaimRequestItem();
                schedule = db.EMR_MMU_ClaimRequestItems.Where(c => c.MMU_ClaimRequestItemID == claim_request_item_id && c.Active == true).FirstOrDefault();
                if (schedule == null) { return "Error~We can't find"; }
                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                EMR_MMU_ClaimRequest claim_request_record = db.EMR_MMU_ClaimRequests.Where(c => c.Active == true && c.MMU_ClaimRequestID == schedule.MMU_ClaimRequestID).FirstOrDefault();
                if (claim_request_record != null)
                {
                    // Recomputes the MMU header total from its remaining active items, giving 0
                    // when none are left.
                    claim_request_record.TotalCost = db.EMR_MMU_ClaimRequestItems.Where(c => c.Active == true && c.MMU_ClaimRequestID == claim_request_record.MMU_ClaimRequestID).Sum(c => c.TotalCost) ?? 0;
                    db.SubmitChanges();
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Same steps as DeleteClaimRequestItem, over lab claim items and their lab claim, linked
        /// by LabClaimID.
        /// </summary>
        public static string DeleteLabClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                bool claim_right_program_permission = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete");
                if (!claim_right_program_permission) { return "Error : You don't have permission to delete this record."; }

                EMR_LabClaimItem schedule = new EMR_LabClaimItem();
                schedule = db.EMR_LabClaimItems.Where(c => c.LabClaimItemID == claim_request_item_id && c.Active == true).FirstOrDefault();
                if (schedule == null) { return "Error~We can't find"; }
                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                EMR_LabClaim claim_request_record = db.EMR_LabClaims.Where(c => c.Active == true && c.LabClaimID == schedule.LabClaimID).FirstOrDefault();
                if (claim_request_record != null)
                {
                    // Recomputes the lab claim total from its remaining active items, giving 0
                    // when none are left.
                    claim_request_record.TotalCost = db.EMR_LabClaimItems.Where(c => c.Active == true && c.LabClaimID == claim_request_record.LabClaimID).Sum(c => c.TotalCost) ?? 0;
                    db.SubmitChanges();
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                // Any exception after the permission check, including a failed total update, comes
                // back as "Error~" plus the exception message.
                return "Error~" + ex.Message;
            }
        }
    }
}
