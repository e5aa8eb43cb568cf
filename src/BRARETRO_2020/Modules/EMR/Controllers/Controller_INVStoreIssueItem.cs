/*
 * Reads and saves store issue items, guarded by per-request permission checks against one program
 * code. GetItem returns the single active view row for an issue item and its reference.
 * SaveIssueItem creates or updates an issue item from string form values and logs the changed
 * fields. It then recomputes the linked material request line's issued and remaining quantities
 * and asks the stock request controller to refresh that request's status.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_INVStoreIssueItem
    {
        /// <summary>
        /// Program code passed to every permission check here, with the actions "read", "create"
        /// and "update".
        /// </summary>
        static string AccessProgramCode = "ISSUE";

        public static INV_StoreIssueItemView GetItem(string item_id, string ref_id, string RequestID)
        {
            // A caller without read access gets null, the same result as when no active row
            // matches.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return null; }

            LINQ_INVDataContext db = new LINQ_INVDataContext();

            return db.INV_StoreIssueItemViews.Where(c => c.IssueItemID == item_id && c.RefID == ref_id && c.Active == true).FirstOrDefault();

        }

        public static string SaveIssueItem(string issue_item_id, string refId, string user_id, string issue_id, string generic_id, string item_id, string issue_qty, string issue_barcode, string issue_uom, string unit_qty,
            string total_qty, string otherIssueqty, string totalotherIssueqty, string remark, string RequestID)
        {
            int default_conversion = 1;

            string ched = "";
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                LINQ_MasterDataContext db_master = new LINQ_MasterDataContext();
                LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
                INV_StoreIssueItem the_record = new INV_StoreIssueItem();
                INV_StoreIssueItem this_old_record = new INV_StoreIssueItem();
                if (issue_item_id == "" || issue_item_id == null)
                {
                    // Permission failures return a message starting with " Error :" and no tilde,
                    // unlike the "Error~" form produced by the catch block.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { ched = " Error : You don't have permission to create record"; return ched; }

                    the_record = new INV_StoreIssueItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        IssueItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    db.INV_StoreIssueItems.InsertOnSubmit(the_record);
                    issue_item_id = the_record.IssueItemID;
                    refId = the_record.RefID;
                }

                // This check also runs after a create, so creating a record needs both create and
                // update rights.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { ched = " Error : You don't have permission to update this record"; return ched; }

                the_record = db.INV_StoreIssueItems.Where(c => c.IssueItemID == issue_item_id).FirstOrDefault();
                if (the_record == null) { throw new Exception("System cannot find the record"); }

                // mapp values
                CultureInfo provider = new CultureInfo("en-US");

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();

                the_record.ItemID = item_id;
                the_record.IssueID = issue_id;
                the_record.GenericID = generic_id;
                the_record.RefID = refId;

                decimal issue_qty_ = 0;
                // Each TryParse uses the thread's current culture and leaves 0 when the text
                // cannot be parsed, so blank quantities are stored as 0.
                decimal.TryParse(issue_qty, out issue_qty_);
                decimal total_unit_qty = 0;
                decimal.TryParse(unit_qty, out total_unit_qty);
                decimal total_qty_ = 0;
                decimal.TryParse(total_qty, out total_qty_);

                decimal total_issue_other_qty = 0;
                decimal.TryParse(totalotherIssueqty, out total_issue_other_qty);

                decimal other_issue = 0;
                decimal.TryParse(otherIssueqty, out other_issue);

                the_record.IssuedQty = issue_qty_;
                the_record.OtherTotalIssueQty = total_issue_other_qty;
                the_record.OtherIssue = other_issue;
                the_record.IssueBarcodes = issue_barcode;
                the_record.IssuedUOM = issue_uom;
                // UnitID is given the same value as IssuedUOM.
                the_record.UnitID = issue_uom;
                the_record.IssueRemarks = remark;

                the_record.DefaultUnitQty = total_unit_qty;
                the_record.TotalIssueQty = total_qty_;

                // When the record already existed, this picks up its pending update so the changed
                // members can be written to the system log before submitting.
                INV_StoreIssueItem raw_stock_data = db.GetChangeSet().Updates.OfType<INV_StoreIssueItem>().FirstOrDefault();
                if (raw_stock_data != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.INV_StoreIssueItems.GetModifiedMembers(raw_stock_data).ToList(), issue_item_id, user_id))
                    {
                    }
                }
                // This first submit commits the issue item, so a later exception still leaves it
                // saved, even though the caller receives an "Error~" result.
                db.SubmitChanges();

                // RefID is matched against MRItemID, so the issue item's reference points at a
                // material request line.
                INV_MRItem the_MR_record = db.INV_MRItems.Where(c => c.MRItemID == the_record.RefID).FirstOrDefault();
                List<INV_StoreIssueItemView> get_item = db.INV_StoreIssueItemViews.Where(c => c.MRID == the_MR_record.MRID && c.ItemID == item_id && c.IssueItemID == issue_item_id).ToList();

                decimal sumIssueQty = 0;

                foreach (var i in get_item)
                {
                    // Adds IssuedQty plus OtherIssue over all active issue items on this request
                    // line. With a single matching view row, items of 3+0 and 1+0 give sumIssueQty
                    // = 4.
                    Decimal? addIssueQty = db.INV_StoreIssueItemViews.Where(c => c.Active == true && c.RefID == the_MR_record.MRItemID).Select(c => c.IssuedQty + c.OtherIssue).Sum();
                    sumIssueQty = Convert.ToDecimal(sumIssueQty + addIssueQty);
                }
                the_MR_record.UnitID = issue_uom;
                the_MR_record.IssueQty = sumIssueQty;
                // RemainQty is RequestQty minus sumIssueQty. For example, a request of 10 with 4
                // issued leaves 6.
                the_MR_record.RemainQty = the_MR_record.RequestQty - sumIssueQty;

                the_record.RejectQTY = 0;

                // Takes the largest active conversion factor defined from the issue unit. When
                // none exists, the query yields null and the factor falls back to 1.
                Decimal? to_uom_qty = db_master.EMR_ItemUOMConversions.Where(c => c.Active == true && c.FromUOM == issue_uom).OrderByDescending(c => c.Conversion).Select(c => c.Conversion).FirstOrDefault();
                if (to_uom_qty == null) { to_uom_qty = default_conversion; }

                // Scales the remaining quantity by that factor. For example, (10 - 4) * 12 gives a
                // TotalRemainQty of 72.
                the_MR_record.TotalRemainQty = (the_MR_record.RequestQty - sumIssueQty) * to_uom_qty;

                db.SubmitChanges();

                // Store_ItemRequest_status
                String Check_status_result_update = Controller_StockRequest.update_stock_request("material request", the_MR_record.MRID);
                // Any result other than "Success" is turned into an exception and reported through
                // the catch block as "Error~Inventory Stock Request Error.".
                if (Check_status_result_update != "Success") { throw new Exception("Inventory Stock Request Error."); }

                // On success the caller receives "Success~" followed by the issue item id, which
                // is new when the record was just created.
                ched = "Success" + "~" + the_record.IssueItemID;
            }
            catch (Exception ex)
            {
                ched = "Error" + "~" + ex.Message;
            }

            return ched;
        }


    }
}
