/*
 * Builds, reads, soft-deletes and saves the item lines of a material request. Reading lists all
 * active lines of one request as a JSON array, adding main and sub store balances as of the
 * request date and the latest issue to the station. Saving either creates a line or updates one,
 * converts quantities by unit, then overwrites the issued and remaining quantities from any store
 * issues already made against the request. Each method opens its own data contexts, and the write
 * methods report results as "Success~..." or "Error..." strings instead of throwing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INV_MRItem
    {
        /// <summary>
        /// Program code passed to every permission check in this class.
        /// </summary>
        private static string AccessProgramCode = "MR";
        /// <summary>
        /// Runs no permission check, unlike the other methods; returns "[]" when the request has no
        /// active lines.
        /// </summary>
        public static String GetAllMRItemDataJSON(string mr_id) {

            LINQ_INVDataContext _db_inv = new LINQ_INVDataContext();
            LINQ_EMRDataContext _db_emr = new LINQ_EMRDataContext();
            LINQ_MasterDataContext _db_master = new LINQ_MasterDataContext();
            // Projects into new view objects so the list holds plain in-memory rows before the
            // per-row queries below run.
            List<INV_MRItemView> dataMRItem = _db_inv.INV_MRItemViews.Where(c => c.MRID == mr_id && c.Active == true).Select(c => new INV_MRItemView {
                UnitID = c.UnitID,
                MRNo = c.MRNo,
                StationName = c.StationName,
                StationID = c.StationID,
                MRDate = c.MRDate,
                MRType = c.MRType,
                MRItemID = c.MRItemID,
                ItemName = c.ItemName,
                ItemID = c.ItemID,
                MRID = c.MRID,
                GenericID = c.GenericID,
                GenericName = c.GenericName,
                ItemNo = c.ItemNo,
                RequestQty = c.RequestQty,
                IssueQty = c.IssueQty,
                CreatedByCode = c.CreatedByCode,
                TotalRemainQty = c.TotalRemainQty,
                RemainQty = c.RemainQty,
                Remark = c.Remark,
                UomLabel = c.UomLabel,
                CreatedOn = c.CreatedOn,
                QTYBeforeApprove = c.QTYBeforeApprove
            }).ToList();
            dynamic output = new JArray();
            string store_mian_id = "";
            string store_sub_id = "";

            // Counter that makes only the first row look up store locations; later rows reuse the
            // main and sub location IDs found for that first row's station.
            int first_number_mr = 1;
            foreach (var row in dataMRItem)
            {

                if (first_number_mr == 1)
                {

                    // Picks an active location of the station whose name contains "main", ignoring
                    // case; FirstOrDefault yields null when none exists, which the checks below
                    // treat like an empty ID.
                    store_mian_id = _db_emr.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == row.StationID && c.LocationName.ToLower().Contains("main")).Select(c => c.LocationID).FirstOrDefault();
                    store_sub_id = _db_emr.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == row.StationID && c.LocationName.ToLower().Contains("sub")).Select(c => c.LocationID).FirstOrDefault();

                }


                // Balances stay "0" when the station has no matching main or sub location.
                string store_mian_before_trasaction = "0";
                string store_sub_before_trasaction = "0";

                if (store_mian_id != "" && store_mian_id != null)
                {
                    // Balance is taken as of the request date, formatted with a 12-hour clock plus
                    // AM/PM; MRDate.Value throws if the request date is null.
                    store_mian_before_trasaction = Controller_Stock.check_stock_balanceForAllExpire(row.MRDate.Value.ToString("yyyy/MM/dd hh:mm:ss tt"), row.ItemID, store_mian_id);
                }
                if (store_sub_id != "" && store_sub_id != null)
                {
                    store_sub_before_trasaction = Controller_Stock.check_stock_balanceForAllExpire(row.MRDate.Value.ToString("yyyy/MM/dd hh:mm:ss tt"), row.ItemID, store_sub_id);
                }

                first_number_mr += 1;
                dynamic jsonMaster = new JObject();
                string last_issue_datetime = "";
                EMR_Item item_record = _db_master.EMR_Items.Where(c => c.ItemID == row.ItemID).FirstOrDefault();
                // Newest issued record at this station for either the item itself or its primary
                // item, ordered by IssueOn descending.
                INV_StoreIssueItemView last_issue = _db_inv.INV_StoreIssueItemViews.Where(c => c.Active == true && c.IssueStatus == "Issued" && (c.ItemID == item_record.ItemID || c.ItemID == item_record.PrimaryItemID) && c.StationID == row.StationID).OrderByDescending(c => c.IssueOn).FirstOrDefault();
                if (last_issue != null) {
                    decimal? issue_qty = last_issue.TotalIssueQty;
                    decimal? other_total_issue_qty = last_issue.OtherTotalIssueQty;

                    // Combines both issued amounts; if either is null the sum is null and prints
                    // as empty text, e.g. 10 and 5 give "15" followed by the issue date in
                    // dd/MM/yyyy in parentheses.
                    other_total_issue_qty = issue_qty + other_total_issue_qty;
                    last_issue_datetime = other_total_issue_qty.ToString() + " (" + last_issue.IssueOn.Value.ToString("dd/MM/yyyy") + ")";
                }
                jsonMaster.UnitID = row.UnitID;
                jsonMaster.LastIssueString = last_issue_datetime;
                jsonMaster.MRNo = row.MRNo;
                jsonMaster.StationName = row.StationName;
                jsonMaster.StationID = row.StationID;
                jsonMaster.MRDate = row.MRDate;
                jsonMaster.MRType = row.MRType;
                jsonMaster.MRItemID = row.MRItemID;
                jsonMaster.ItemName = row.ItemName;
                jsonMaster.ItemID = row.ItemID;
                jsonMaster.MRID = row.MRID;
                jsonMaster.CreatedOn = row.CreatedOn;
                
                jsonMaster.GenericID = row.GenericID;
                jsonMaster.GenericName = row.GenericName;
                jsonMaster.ItemNo = row.ItemNo;
                jsonMaster.RequestQty = row.RequestQty;
                jsonMaster.IssueQty = row.IssueQty;
                jsonMaster.CreatedByCode = row.CreatedByCode;
                jsonMaster.TotalRemainQty = row.TotalRemainQty;
                jsonMaster.RemainQty = row.RemainQty;
                jsonMaster.Remark = row.Remark;
                jsonMaster.UomLabel = row.UomLabel;
                jsonMaster.BalanceRemain = store_mian_before_trasaction;
                jsonMaster.BalanceRemainSub = store_sub_before_trasaction;

                // Non-numeric balance text counts as zero, so "12.5" main and "3" sub give a
                // TotalStockBalance of 15.5.
                decimal total_balance_id = decimal.TryParse(store_mian_before_trasaction, out decimal answer)? answer: 0;
                decimal total_balance_subid = decimal.TryParse(store_sub_before_trasaction, out decimal answer_sub)? answer_sub: 0;
                jsonMaster.TotalStockBalance = total_balance_id + total_balance_subid;
                jsonMaster.QTYBeforeApprove = row.QTYBeforeApprove;
                
                output.Add(jsonMaster);
            }
            return output.ToString();
        }
        /// <summary>
        /// Returns null when read access is denied or no active line has this ID; otherwise an
        /// anonymous object holding the line and a balance string for item_id, which is not
        /// compared with the line's own item.
        /// </summary>
        public static dynamic GetItem(string mr_item_id, string item_id, string RequestID) {
            
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                return null;



            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            INV_MRItemView record = _db.INV_MRItemViews.Where(c => c.MRItemID == mr_item_id && c.Active == true).FirstOrDefault();
            if (record != null)
            {
                string remainBalanceAhloneStore = Controller_ExpireIn.GetAhloneStoreBalance(item_id, RequestID);

                var jsb = new { record, remainBalanceAhloneStore };
                return jsb;
            }

                return null;
        }
        /// <summary>
        /// Soft-deletes by clearing Active; the permission message uses "Error : " while other
        /// failures use "Error~".
        /// </summary>
        public static string DeleteMRItem(string mritem_id, string user_id, string RequestID) {
            LINQ_INVDataContext _db = new LINQ_INVDataContext();
            string chk = "";
            try {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                    return "Error : You don't have permission to delete this record";
                INV_MRItem data = new INV_MRItem();
                data = _db.INV_MRItems.Where(c => c.MRItemID == mritem_id && c.Active == true).FirstOrDefault();
                if (data == null)
                    return "Error~We can't find";

                // A fresh LastAction GUID marks the row as changed again on each write.
                data.Active = false;
                data.ModifiedOn = System.DateTime.Now;
                data.ModifiedBy = user_id;
                data.LastAction = System.Guid.NewGuid().ToString();

                // ContinueOnConflict attempts every pending update before reporting conflicts; any
                // resulting exception lands in the catch and is returned as text.
                _db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                chk = "Success~";
            } catch (Exception ex) {
                chk = "Error~" + ex.Message;
            }

            return chk;
        }
        /// <summary>
        /// Empty or null mritem_id creates a line; otherwise updates an existing one, which needs
        /// both create and update permission.
        /// </summary>
        public static string SaveMRItem(string mritem_id, string user_id, string mr_id, string generic_id, string item_id, string request_qty, string unit, string issue_qty, string remain_qty, string total_remain,
            string qtyBeforeApprove,
            string remark, string RequestID) {

            int jump_value = 1;

            string chk = "";
            try {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    return " Error : You don't have permission to create record";

                LINQ_INVDataContext _db = new LINQ_INVDataContext();
                LINQ_MasterDataContext _dbm = new LINQ_MasterDataContext();
                INV_MRItem data = new INV_MRItem();
                INV_MRItem row_info = new INV_MRItem();
                if (mritem_id == "" || mritem_id == null) {
                    //check duplicate
                    INV_MRItem check_data = _db.INV_MRItems.Where(c => c.ItemID == item_id && c.MRID == mr_id && c.Active == true).FirstOrDefault();
                    if (check_data != null)
                        throw (new System.Exception("Record have been duplicated."));

                    // RequestQty starts at 0 and is replaced below with the parsed value.
                    data = new INV_MRItem {
                        CreatedBy = user_id,
                        CreatedOn = System.DateTime.Now,
                        Active = true,
                        RequestQty = 0,
                        MRItemID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()
                    };
                    _db.INV_MRItems.InsertOnSubmit(data);
                    // Keeps the new ID so the final success string can return it.
                    mritem_id = data.MRItemID;
                } else {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                        return " Error : You don't have permission to update this record";
                    // Unlike the delete lookup, this does not filter on Active, so inactive lines
                    // can still be updated.
                    data = _db.INV_MRItems.Where(c => c.MRItemID == mritem_id).FirstOrDefault();
                    if (data == null)
                        throw (new System.Exception("System cannot find the record"));
                }

                INV_MR mr_info = _db.INV_MRs.Where(c => c.MRID == mr_id && c.Active == true).FirstOrDefault();

                // Quantities that fail to parse become 0, since TryParse sets the output to 0 on
                // failure; parsing uses the current culture.
                decimal req_qty = 0;
                decimal.TryParse(request_qty, out req_qty);
                decimal iss_qty = 0;
                decimal.TryParse(issue_qty, out iss_qty);
                decimal rem_qty = 0;
                decimal.TryParse(remain_qty, out rem_qty);

                decimal qtyBeforeApprove_qty = 0;
                decimal.TryParse(qtyBeforeApprove, out qtyBeforeApprove_qty);

                CultureInfo cultures = new CultureInfo("en-US");
                data.UnitID = unit;
                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = System.Guid.NewGuid().ToString();
                data.ItemID = item_id;
                data.MRID = mr_id;
                data.QTYBeforeApprove = qtyBeforeApprove_qty;
                data.GenericID = generic_id;
                data.IssueQty = iss_qty;
                // Uses the largest active conversion factor from this unit; null when none exists,
                // in which case the next line falls back to 1.
                decimal? uom_conv = _dbm.EMR_ItemUOMConversions.Where(c => c.Active == true && c.FromUOM == unit).OrderByDescending(c => c.Conversion).Select(c => c.Conversion).FirstOrDefault();
                if (uom_conv != null) { } else { uom_conv = jump_value; }

                // Totals are in converted units: request 5, issue 2, factor 10 give "50" and "20",
                // so TotalRemainQty is 30 while RemainQty below stays 3 in the entered unit.
                string total_qty = Convert.ToDecimal(iss_qty * uom_conv).ToString();
                string total_req = Convert.ToDecimal(req_qty * uom_conv).ToString();
                data.TotalRemainQty = Convert.ToDecimal(total_req) - Convert.ToDecimal(total_qty);
                data.RemainQty = req_qty - iss_qty;
                // The text "undefined" is stored as a single space.
                data.Remark = remark == "undefined"? " " : remark;
                data.RequestQty = req_qty;
                
                // Must run before SubmitChanges, which empties the change set; on the create path
                // the new row sits in Inserts, so nothing is logged, and the log call's result is
                // ignored.
                INV_MRItem up_data = _db.GetChangeSet().Updates.OfType<INV_MRItem>().FirstOrDefault();
                if (up_data != null) {
                    if (Controller_SystemLog.WirteUpdateLog(_db.INV_MRItems.GetModifiedMembers(up_data).ToList(), mritem_id, user_id) == false) { }
                }

                _db.SubmitChanges();

                // After the first save, any active store issue for this request overrides the
                // submitted issue quantity with the sum actually issued for this item.
                List<INV_StoreIssueView> issue_record = _db.INV_StoreIssueViews.Where(c => c.Active == true && c.MRID == mr_id).ToList();
                if (issue_record.Count > 0) {
                    decimal total_issue = 0;
                    foreach (INV_StoreIssueView row in issue_record) {
                       // Sum over no rows yields null, which Convert.ToDecimal turns into 0.
                       decimal? total_issue_qty = _db.INV_StoreIssueItems.Where(c => c.Active == true && c.IssueID == row.IssueID && c.ItemID == item_id).Select(c => c.IssuedQty).Sum();
                        total_issue = total_issue + Convert.ToDecimal(total_issue_qty); 
                    }
                    // Only IssueQty and RemainQty are recomputed here; TotalRemainQty keeps the
                    // converted value computed from the submitted issue quantity.
                    data.IssueQty = total_issue;
                    data.RemainQty = data.RequestQty - total_issue;
                    _db.SubmitChanges();

                }

                        
                // Returns the line's ID after the separator so the caller can reference a newly
                // created line.
                chk = "Success~" + data.MRItemID;
            } catch (Exception ex) {
                chk = "Error~" + ex.Message;
            }


            return chk;
        }

    }
}
