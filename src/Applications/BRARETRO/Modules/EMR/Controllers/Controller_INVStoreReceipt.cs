/*
 * Handles stock receipts: listing them as JSON for a date or date range, fetching one for display,
 * soft-deleting one, creating or updating one, and a quick text search. Every public method first
 * checks the caller's access to the STOCK-RECEIVE program for the matching action (read, create,
 * update or delete), then works through a fresh LINQ to SQL data context. Saving a new receipt
 * that names a reference number copies that document's lines into new receipt items. For store
 * issues and material requests the items are queued on insert; for purchase orders they are
 * gathered in a list and inserted together. Results go back as strings such as "Success~…" or
 * "Error~…" for the caller to split on the tilde.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Web.UI.WebControls;
using System.Globalization;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;


namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Stateless set of static receipt operations; each call builds its own data contexts, so no
    /// tracked entities are shared between calls.
    /// </summary>
    public class Controller_INVStoreReceipt
    {
        /// <summary>
        /// Program code passed to every access check; all permissions for these operations are
        /// looked up under this one code.
        /// </summary>
        private static string AccessProgramCode = "STOCK-RECEIVE";

        /// <summary>
        /// Returns a JSON array of active receipts, newest receipt number first, or a plain error
        /// string when read access is denied. With search_period "true" it keeps receipts whose
        /// ReceiptOn date lies in the inclusive from/to range; with "false" it keeps only those on
        /// from_date. Any other value matches no rows, so an empty array is returned.
        /// </summary>
        public static string GetAllReceiptJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return "Error : You don't have permission to view this record.";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today; DateTime to_date_search = DateTime.Today;
            // Dates must be exactly yyyy-MM-dd. When the text does not match, TryParseExact writes
            // DateTime.MinValue to the out variable, replacing the Today value set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd",  provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);
            // Comparisons use only the Date part, so a receipt at 2024-03-05 14:30 matches a
            // from_date of 2024-03-05.
            List<INV_StoreReceiptView> list = db.INV_StoreReceiptViews.Where(c => c.Active == true
                && ((search_period == "true" && c.ReceiptOn.Value.Date >= from_date_search.Date && c.ReceiptOn.Value.Date <= to_date_search.Date)
                || (search_period == "false" && c.ReceiptOn.Value.Date == from_date_search.Date))).OrderByDescending(c => c.ReceiptNo).ToList();

            dynamic rows = new JArray();
            foreach (var row in list)
            {
                dynamic singleRow = new JObject();
                singleRow.ReceiptID = row.ReceiptID;
                singleRow.ReceiptNo = row.ReceiptNo;
                singleRow.SRRefType = row.SRRefType;
                singleRow.SRRefNo = row.SRRefNo;
                singleRow.ReceiptOn = row.ReceiptOn;
                singleRow.ReceiptPersonName = row.ReceiptPersonName;
                singleRow.LocationName = row.LocationName;
                singleRow.Remark = row.Remark;
                // Leading spaces are added to two statuses: "New" gets three and "Received" gets
                // two. Because a space sorts before letters in ordinal order, "   New" sorts ahead
                // of "  Received", which sorts ahead of any unpadded status.
                if (row.ReceiptStatus == "New")
                {
                    singleRow.ReceiptStatus = "   " + row.ReceiptStatus;
                }
                else if (row.ReceiptStatus == "Received")
                {
                    singleRow.ReceiptStatus = "  " + row.ReceiptStatus;
                }
                else{
                    singleRow.ReceiptStatus = row.ReceiptStatus;
                }
                rows.Add(singleRow);
            }

            return rows.ToString();
        }

        /// <summary>
        /// Returns the active receipt row from the view with this ID. The result is null both when
        /// read access is denied and when no active row matches.
        /// </summary>
        public static INV_StoreReceiptView GetReceiptDetail(string receipt_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return null;

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            INV_StoreReceiptView result = db.INV_StoreReceiptViews.Where(c => c.ReceiptID == receipt_id && c.Active == true).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Soft-deletes a receipt by clearing Active rather than removing the row. It returns
        /// "Success~" or an "Error~" message, except that a denied delete returns a message
        /// starting "Error :".
        /// </summary>
        public static string DeleteReceipt(string receipt_id, string user_id, string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();

            try
            {

                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    return "Error : You don't have permission to delete this record";
                }

                INV_StoreReceipt the_one = new INV_StoreReceipt();
                // Only active receipts are found, so deleting an already deleted receipt reports
                // that it can't be found.
                the_one = db.INV_StoreReceipts.Where(c => c.ReceiptID == receipt_id && c.Active == true).FirstOrDefault();
                if (the_one == null)
                {
                    return "Error~We can't find";
                }
                the_one.Active = false;
                the_one.ModifiedOn = DateTime.Now;
                the_one.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on each change, so every write leaves a new marker
                // value.
                the_one.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every pending update before it
                // reports any concurrency conflicts; a reported conflict lands in the catch below
                // as an error string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a receipt when receipt_id is empty or null and updates the stored one otherwise.
        /// In both cases the header fields are then overwritten from the arguments. It returns
        /// "Success~ReceiptID~ReceiptNo", an "Error~" message for any exception, or a " Error :"
        /// message when access is denied.
        /// </summary>
        public static string SaveReceipt(string receipt_id, string user_id, string receipt_no, string receipt_on,
            string status, string ref_type, string ref_id, string ref_no, string reason, string supplier_id, string receipt_by, string location_id, string remark, 
            string RequestID)
        {
            

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            // The master context is never queried here; the finance context supplies purchase
            // orders and their items.
            LINQ_MasterDataContext db_mt = new LINQ_MasterDataContext();
            LINQ_FinanceDataContext db_fn = new LINQ_FinanceDataContext();

            INV_StoreReceipt the_one = new INV_StoreReceipt();

            try
            {
                if (receipt_id == "" || receipt_id == null)
                {

                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        return " Error : You don't have permission to create record";
                    }
                    
                    // A new receipt gets a GUID key and a running number from the "ReceiptNo"
                    // sequence. It is marked active before any reference lookup, but nothing is
                    // stored unless SubmitChanges is reached.
                    the_one = new INV_StoreReceipt
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ReceiptID = Guid.NewGuid().ToString(),
                        ReceiptNo = Controller_RunningNo.GetNewRunningCode("ReceiptNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.INV_StoreReceipts.InsertOnSubmit(the_one);
                    // receipt_id now holds the new key, which the purchase order branch uses in
                    // its item query and the update log below uses.
                    receipt_id = the_one.ReceiptID;

                    /* load record from ref_type */
                    the_one.SRRefID = ref_id;
                    // Lines are copied only on creation and only when a reference number is given.
                    // Otherwise SRRefID keeps the ref_id passed in and the receipt has no items.
                    if (ref_no != "" && ref_no != null)
                    {
                        // ref_type is matched by substring, in the order StoreIssue,
                        // MaterialRequest, PurchaseOrder. A type that matches none of these
                        // creates a receipt with no items, and a null ref_type with a reference
                        // number throws and is returned as an error.
                        if (ref_type.Contains("StoreIssue"))
                        {
                            INV_StoreIssue the_issue = db.INV_StoreIssues.Where(c => c.IssueNo == ref_no && c.Active == true).FirstOrDefault();
                            if (the_issue == null)
                            {
                                throw new Exception("There is no Store Issue No.");
                            }

                            the_one.SRRefID = the_issue.IssueID;
                            // Each active issue line becomes a receipt item ordered by ItemID. The
                            // issued quantity becomes RefQty and ReceiptQty starts at zero for the
                            // user to fill in.
                            List<INV_StoreIssueItem> items = db.INV_StoreIssueItems.Where(c => c.IssueID == the_issue.IssueID && c.Active == true).OrderBy(c => c.ItemID).ToList();
                            foreach (var row in items)
                            {
                                INV_StoreReceiptItem the_item = new INV_StoreReceiptItem();
                                the_item.ReceiptItemID = Guid.NewGuid().ToString();
                                the_item.ItemID = row.ItemID;
                                the_item.ReceiptID = the_one.ReceiptID;
                                the_item.RefQty = row.IssuedQty;
                                the_item.GenericID = row.GenericID;
                                the_item.ReceiptQty = 0;
                                the_item.LocationID = location_id;
                                the_item.Remark = "";
                                the_item.UnitID = row.UnitID;

                                the_item.CreatedBy = user_id;
                                the_item.Active = true;
                                the_item.CreatedOn = DateTime.Now;
                                the_item.ModifiedBy = user_id;
                                the_item.ModifiedOn = DateTime.Now;
                                the_item.LastAction = user_id;

                                db.INV_StoreReceiptItems.InsertOnSubmit(the_item);
                            }
                        }
                        else if (ref_type.Contains("MaterialRequest"))
                        {
                            INV_MR the_mr = db.INV_MRs.Where(c => c.MRNo == ref_no && c.Active == true).FirstOrDefault();
                            if (the_mr == null) throw new Exception("There is no MR No.");
                            // A material request must exist, be active and not be "Rejected". Any
                            // other status is accepted, and each requested quantity becomes the
                            // item's RefQty.
                            if (the_mr.MRStatus == "Rejected") throw new Exception("This Material Request is Rejected");

                            the_one.SRRefID = the_mr.MRID;
                            the_one.Remark = the_mr.MRType;
                            List<INV_MRItem> items = db.INV_MRItems.Where(c => c.MRID == the_mr.MRID && c.Active == true).OrderBy(c => c.ItemID).ToList();

                            foreach (var row in items)
                            {
                                INV_StoreReceiptItem the_item = new INV_StoreReceiptItem();
                                the_item.ReceiptItemID = Guid.NewGuid().ToString();
                                the_item.ItemID = row.ItemID;
                                the_item.ReceiptID = the_one.ReceiptID;
                                the_item.GenericID = row.GenericID;
                                the_item.RefQty = row.RequestQty;
                                the_item.ReceiptQty = 0;
                                the_item.LocationID = location_id;
                                the_item.UnitID = row.UnitID;
                                the_item.Remark = "";
                                the_item.CreatedBy = user_id;
                                the_item.Active = true;
                                the_item.CreatedOn = DateTime.Now;
                                the_item.ModifiedBy = user_id;
                                the_item.ModifiedOn = DateTime.Now;
                                the_item.LastAction = user_id;

                                db.INV_StoreReceiptItems.InsertOnSubmit(the_item);
                            }
                        }

                        else if (ref_type.Contains("PurchaseOrder"))
                        {
                            // items_temp starts with the active, non-zero-quantity items already
                            // stored under receipt_id. The new lines are appended to it, and the
                            // whole list is inserted at once further down.
                            var items_temp = db.INV_StoreReceiptItems.Where(c => c.ReceiptID == receipt_id && c.Active == true && c.ReceiptQty != 0).OrderBy(c=>c.CreatedOn).ToList();
                            // Blocks a second receipt while another active receipt for the same PO
                            // number is still in "New" status.
                            INV_StoreReceipt po_number_checking = db.INV_StoreReceipts.Where(c => c.SRRefNo == ref_no && c.ReceiptStatus == "New" && c.Active == true).FirstOrDefault();
                            if (po_number_checking != null) throw new Exception("This PO is already opened with new status in receive form. Pls complete first voucher.");

                            Fin_PO the_po = db_fn.Fin_POs.Where(c => c.PONo == ref_no && c.Active == true).FirstOrDefault();
                            if (the_po == null) throw new Exception("There is no PO No.");
                            if (the_po.Status == "Cancel") throw new Exception("This Purchase Order is Cancel.");
                            // Only purchase orders whose status is neither "Cancel" nor "New" can
                            // be received against.
                            if (the_po.Status == "New") throw new Exception("This Purchase Order is not Completed.");

                            the_one.SRRefID = the_po.POID;
                            the_one.Remark = the_po.Remark;
                            List<Fin_POItem> items = db_fn.Fin_POItems.Where(c => c.POID == the_po.POID && c.Active == true).OrderBy(c => c.ItemID).ToList();
                            // Sums RemainingQty over the PO's active lines. With no lines the sum
                            // is null, and null > 0 is false, so that case also raises the "No
                            // Record" error.
                            decimal? remaining_qty = db_fn.Fin_POItems.Where(c => c.POID == the_po.POID && c.Active == true).OrderBy(c=>c.CreatedOn).Sum(c => c.RemainingQty);
                            int i = 0;
                            if (remaining_qty > 0)
                            {
                                // The most recently created active receipt for this PO decides
                                // where each item's reference quantity comes from.
                                INV_StoreReceipt the_sr_items_temp = db.INV_StoreReceipts.Where(c => c.SRRefID == the_po.POID && c.Active == true).OrderByDescending(c=>c.CreatedOn).FirstOrDefault();
                                if (the_sr_items_temp != null)
                                {
                                    // Balance rows from the previous receipt are paired with the
                                    // PO lines by position. Both lists are ordered by ItemID, so
                                    // the pairing holds only while they have the same items in the
                                    // same order. Example: PO lines A and B, with previous
                                    // balances 3 for A and 0 for B, give new items with RefQty 3
                                    // and 0.
                                    var balance = db.INV_StoreReceiptItemViews.Where(c => c.ReceiptID == the_sr_items_temp.ReceiptID && c.Active == true).OrderBy(c => c.ItemID).ToList();
                                    if (balance != null)
                                    {
                                        foreach (var row in items)
                                        {
                                            INV_StoreReceiptItem the_item = new INV_StoreReceiptItem();
                                            the_item.ReceiptItemID = Guid.NewGuid().ToString();
                                            the_item.ItemID = row.ItemID;
                                            the_item.ReceiptID = the_one.ReceiptID;
                                            the_item.GenericID = row.GenericID;
                                            the_item.Active = true;
                                            the_item.CreatedBy = user_id;
                                            the_item.CreatedOn = DateTime.Now;
                                            the_item.ModifiedBy = user_id;
                                            the_item.ModifiedOn = DateTime.Now;
                                            the_item.LastAction = Guid.NewGuid().ToString();
                                            the_item.RefQty = balance[i].Balance;
                                            the_item.ReceiptQty = 0;
                                            the_item.LocationID = location_id;
                                            the_item.UnitID = row.UnitID;
                                            the_item.Remark = "";
                                            items_temp.Add(the_item);

                                            // i is the shared position into balance, advanced once
                                            // per PO line.
                                            i++;
                                        }
                                    }
                                }
                                else
                                {
                                    //I don't have SR complete before this
                                    foreach (var row in items)
                                    {
                                        INV_StoreReceiptItem the_item = new INV_StoreReceiptItem();
                                        the_item.ReceiptItemID = Guid.NewGuid().ToString();
                                        the_item.ItemID = row.ItemID;
                                        the_item.ReceiptID = the_one.ReceiptID;
                                        the_item.GenericID = row.GenericID;
                                        the_item.Active = true;
                                        the_item.CreatedBy = user_id;
                                        the_item.CreatedOn = DateTime.Now;
                                        the_item.ModifiedBy = user_id;
                                        the_item.ModifiedOn = DateTime.Now;
                                        the_item.LastAction = Guid.NewGuid().ToString();
                                        // With no earlier receipt for this PO, each item expects
                                        // the line's full TotalPOQty.
                                        the_item.RefQty = row.TotalPOQty;
                                        the_item.ReceiptQty = 0;
                                        the_item.LocationID = location_id;
                                        the_item.UnitID = row.UnitID;
                                        the_item.Remark = "";
                                        items_temp.Add(the_item);

                                        i++;
                                    }
                                }

                                // Unlike the other branches, purchase order items are only queued
                                // here, after the list is complete. If any exception occurred
                                // earlier, nothing from this receipt is inserted.
                                db.INV_StoreReceiptItems.InsertAllOnSubmit(items_temp);

                            }
                            else
                            {
                                throw new Exception("No Record - this PO No is fully received or no record in this PO.");
                            }

                            
                        }
                        
                    }//end if ref_no
                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        return " Error : You don't have permission to update this record";
                    }
                    
                    // The update lookup does not filter on Active, so a soft-deleted receipt can
                    // still be edited by ID.
                    the_one = db.INV_StoreReceipts.Where(c => c.ReceiptID == receipt_id).FirstOrDefault();
                    if (the_one == null) throw new Exception("System cannot find the record");
                }

                CultureInfo provider = new CultureInfo("en-US");
                the_one.ModifiedBy = user_id;
                the_one.ModifiedOn = DateTime.Now;
                the_one.LastAction = Guid.NewGuid().ToString();
                the_one.SRRefNo = ref_no;
                the_one.ReceiptStatus = status;
                // "%27" in the remark is turned back into an apostrophe. The remark argument
                // replaces any Remark set from a reference above, and a null remark throws and is
                // returned as an error.
                the_one.Remark = remark.Replace("%27", "'");

                DateTime receipt_on_search = DateTime.Today;
                // Expects text such as "2024/03/05 02:30:00 PM". Any other text leaves MinValue
                // (year 1), which the next check swaps for the current time.
                DateTime.TryParseExact(receipt_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out receipt_on_search);
                if (receipt_on_search.Year < 2000) receipt_on_search = DateTime.Now;
                the_one.ReceiptOn = receipt_on_search;

                the_one.SRRefType = ref_type;
                the_one.Reason = reason;
                the_one.SupplierID = supplier_id;
                the_one.LocationID = location_id;
                the_one.ReceiptByID = receipt_by;

                var log = new INV_StoreReceipt();

                // The change set is read before SubmitChanges, because afterwards it is empty. A
                // loaded receipt being edited appears under Updates, but a new receipt is an
                // insert, so only the update path writes a change log.
                log = db.GetChangeSet().Updates.OfType<INV_StoreReceipt>().FirstOrDefault();
                if (log != null)
                {
                    // The changed members of the loaded receipt are passed to the system log keyed
                    // by receipt_id. The log call's result is not acted on.
                    if (Controller_SystemLog.WirteUpdateLog(db.INV_StoreReceipts.GetModifiedMembers(log).ToList(), receipt_id, user_id))
                    {
                    }
                }

                // Header, items and any update log entries are written in one call. An exception
                // here, such as a key or conversion error, is returned as an error string.
                db.SubmitChanges();

                return "Success~" + the_one.ReceiptID + "~" + the_one.ReceiptNo;
            }

            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Searches active receipts by substring in receipt number, status or remark. It returns
        /// "1~ReceiptID" when exactly one matches, so the caller can open it directly.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return " Error : You don't have permission to view this record";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            List<string> result = db.INV_StoreReceipts.Where(c => (c.ReceiptNo.Contains(search_text) || c.ReceiptStatus.Contains(search_text) || c.Remark.ToString().Contains(search_text)) && c.Active == true).Select(c => c.ReceiptID).ToList();
            if (result.Count == 1)
            {
                return "1~" + result[0];
            }
            else
            {
                // Any other count, including zero, returns "0~Found N record(s)." with N in
                // thousands-separated form, for example 1,234.
                return String.Format("0~Found {0} record(s).", result.Count.ToString("N0"));
            }
        }

    }
}
