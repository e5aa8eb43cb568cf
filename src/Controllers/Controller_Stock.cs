/*
 * Keeps a ledger of stock-flow rows in step with inventory, billing and store documents, and
 * answers stock-balance queries from that ledger. update_stock_transaction is the write path. For
 * a document type and ID it deletes the flow rows tied to the document and, in most branches, its
 * line items. It then rebuilds In and Out rows through Do_Stock_FlowObject when the document is in
 * its finished state and active, and submits them. For expiry-tracked stock-in lines,
 * CreateItemForExpire adds a per-expiry-date item linked back to the original through
 * PrimaryItemID. The check_ methods read balances and return quantities or messages as strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Holder of static methods only; every method that touches the database creates its own LINQ
    /// to SQL data contexts, so no change tracking is shared between calls.
    /// </summary>
    public class Controller_Stock
    {
        /// <summary>
        /// Builds a new, unsaved INV_StockFlow from the given reference fields; the caller must
        /// pass it to InsertOnSubmit on a data context and submit for it to be stored. In this
        /// class RefID holds a line-item ID (or an adjustment line ID) and SubRefID the document
        /// header ID, which is how update_stock_transaction later finds rows to delete. FlowQty is
        /// stored as given: direction is carried by flow_type ("In" or "Out"), and callers here
        /// pass unsigned quantities.
        /// </summary>
        public static LINQs.INV_StockFlow
            Do_Stock_FlowObject(
            string ref_type, string ref_id, string ref_no
            , DateTime ref_date, string sub_ref_type, string sub_ref_id, decimal qty
            , string flow_title, string flow_type, string itemid, string owner_ref_id
            , string owner_ref_type, string location_id, string locationgroup, string channel)
        {

            // StockFlowID is a fresh GUID string on each call, so building twice for the same line
            // gives two distinct rows. FlowOn and CreatedOn each read DateTime.Now (server local
            // time) separately. FlowOn is what check_stock_balanceForAllExpire filters on, so a
            // rebuilt flow counts from the moment it was written, not from ref_date. FlowBy and
            // CreatedBy are left empty.
            LINQs.INV_StockFlow new_stock_flowitem = new LINQs.INV_StockFlow
            {
                RefID = ref_id,
                RefType = ref_type,
                StockFlowID = Guid.NewGuid().ToString(),
                FlowBy = "",
                RefNo = ref_no,
                RefDate = ref_date,
                SubRefID = sub_ref_id,
                SubRefType = sub_ref_type,
                FlowOn = DateTime.Now,
                FlowQty = qty,
                FlowTitle = flow_title,
                FlowType = flow_type,
                ItemID = itemid,
                OwnerRefID = owner_ref_id,
                OwnerRefType = owner_ref_type,
                CreatedBy = "",
                CreatedOn = DateTime.Now,
                LocationID = location_id,
                LocationGroup = locationgroup,
                Channel = channel
            };

            return new_stock_flowitem;

        }

        /// <summary>
        /// Rebuilds the stock-flow rows of one document; transactionType picks the branch. An
        /// unknown type changes nothing, and an ID with no matching document only loses a flow
        /// whose RefID equals the ID. Most branches follow one order: queue deletion of the
        /// header-keyed flow, load the document, delete and submit the flows of all its line items,
        /// then insert new flows when status and Active allow, and submit again. In those branches
        /// repeated calls replace the line-item flows instead of adding to them. Exceptions from
        /// lookups or submits propagate to the caller.
        /// </summary>
        public static string update_stock_transaction(string transactionType, string transactionID)
        {

            // Flows are written only through dt_inv; dt_master supplies location groups,
            // dt_billing is read only by the stock_sell branch and dt_emr only by store_issue.
            LINQs.LINQ_INVDataContext dt_inv = new LINQs.LINQ_INVDataContext();
            LINQs.LINQ_BillingDataContext dt_billing = new LINQs.LINQ_BillingDataContext();
            LINQs.LINQ_MasterDataContext dt_master = new LINQs.LINQ_MasterDataContext();
            LINQs.LINQ_EMRDataContext dt_emr = new LINQs.LINQ_EMRDataContext();


            // Location move: each active line of a completed move produces a pair of
            // equal-quantity rows, Out at LocationIDFrom and In at LocationIDTo, so the move nets
            // to zero across locations.
            if (transactionType == "stock_move")
            {

                // Removes a flow keyed directly on the document ID, if any; only the first match
                // is queued. It is committed with the item deletions below, or by the final submit
                // when no move is found.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                var the_record = dt_inv.INV_LocationMoves.Where(c => c.LocationMoveID == transactionID).FirstOrDefault();
                if (the_record != null)
                {


                    // Both ends are looked up so each row can carry its own location's
                    // LocationGroup; an ID missing from Mst_Locations leaves the variable null.
                    LINQs.Mst_Location LocationFrom = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationIDFrom).FirstOrDefault();
                    LINQs.Mst_Location LocationTo = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationIDTo).FirstOrDefault();

                    // All line items are loaded, active or not, so flows of lines that were later
                    // deactivated are removed as well; only active lines are re-added below.
                    List<LINQs.INV_LocationMoveItem> Old_item_list = dt_inv.INV_LocationMoveItems.Where(c => c.LocationMoveID == the_record.LocationMoveID).ToList();
                    List<string> move_item_ids = Old_item_list.Select(c => c.LocationMoveItemID).ToList();

                    // Contains on the in-memory ID list becomes an SQL IN clause with one
                    // parameter per ID; an empty list matches no rows.
                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => move_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    // Deletions are committed here, before any inserts. If the status check below
                    // fails, the move is left with no line-item flows.
                    dt_inv.SubmitChanges();

                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        // Only a move with Status "Completed" and Active true is posted, so a move
                        // in any other state, or one deactivated, ends this call with no line-item
                        // flows.
                        if (the_record.Status == "Completed" && the_record.Active == true)
                        {

                            // Ordering by CreatedOn only sets the order rows are queued in;
                            // balances are sums and do not depend on it.
                            List<LINQs.INV_LocationMoveItem> Purchase_item_list = Old_item_list
                                .Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                            foreach (var item in Purchase_item_list)
                            {
                                // Both rows of a pair share RefID (the line-item ID) and SubRefID
                                // (the move ID), and SubRefType is "Move In" on both; only
                                // FlowTitle, FlowType, location and Channel tell them apart. A
                                // line of 5 gives Out 5 at the source and In 5 at the destination.
                                // MoveDate.Value throws InvalidOperationException when the move
                                // has no date.
                                LINQs.INV_StockFlow move_out_new_Stock_record = Do_Stock_FlowObject(
                                    "Location Move", item.LocationMoveItemID, the_record.MoveNo
                                    , the_record.MoveDate.Value, "Move In", the_record.LocationMoveID, Convert.ToDecimal(item.TotalMoveQty)
                                    , "Location Out", "Out", item.ItemID, "", ""
                                    , the_record.LocationIDFrom, LocationFrom.LocationGroup, "Move out");

                                dt_inv.INV_StockFlows.InsertOnSubmit(move_out_new_Stock_record);

                                LINQs.INV_StockFlow move_in_new_Stock_record = Do_Stock_FlowObject(
                                    "Location Move", item.LocationMoveItemID, the_record.MoveNo
                                    , the_record.MoveDate.Value, "Move In", the_record.LocationMoveID, Convert.ToDecimal(item.TotalMoveQty)
                                    , "Location In", "In", item.ItemID, "", ""
                                    , the_record.LocationIDTo, LocationTo.LocationGroup, "Move In");

                                dt_inv.INV_StockFlows.InsertOnSubmit(move_in_new_Stock_record);
                            }
                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                // Commits the queued inserts, or only the header-keyed deletion when no move was
                // found.
                dt_inv.SubmitChanges();

            }




            else if (transactionType == "stock_move_issue")
            {

                // This branch repeats the stock_move steps with RefType "Store Issued (Location
                // Move)": a header-keyed delete, a line-item delete, then an Out/In pair for each
                // active line of a completed, active move.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }

                var the_record = dt_inv.INV_LocationMoves.Where(c => c.LocationMoveID == transactionID).FirstOrDefault();

                if (the_record != null)
                {
                    // Only the source location is looked up here; the In row built below at
                    // LocationIDTo passes an empty LocationGroup instead of the destination's.
                    LINQs.Mst_Location LocationFrom = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationIDFrom).FirstOrDefault();

                    List<LINQs.INV_LocationMoveItem> Old_item_list = dt_inv.INV_LocationMoveItems.Where(c => c.LocationMoveID == the_record.LocationMoveID).ToList();
                    List<string> move_item_ids = Old_item_list.Select(c => c.LocationMoveItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => move_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();

                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {

                        if (the_record.Status == "Completed" && the_record.Active == true)
                        {

                            List<LINQs.INV_LocationMoveItem> issue_item_list = Old_item_list.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                            foreach (var item in issue_item_list)
                            {
                                LINQs.INV_StockFlow move_out_new_Stock_record = Do_Stock_FlowObject(
                                    "Store Issued (Location Move)", item.LocationMoveItemID, the_record.MoveNo
                                    , the_record.MoveDate.Value, "Move In", the_record.LocationMoveID, Convert.ToDecimal(item.TotalMoveQty)
                                    , "Location Out", "Out", item.ItemID, "", ""
                                    , the_record.LocationIDFrom, LocationFrom.LocationGroup, "Move out");
                                dt_inv.INV_StockFlows.InsertOnSubmit(move_out_new_Stock_record);

                                LINQs.INV_StockFlow move_in_new_Stock_record = Do_Stock_FlowObject(
                                    "Store Issued (Location Move)", item.LocationMoveItemID, the_record.MoveNo
                                    , the_record.MoveDate.Value, "Move In", the_record.LocationMoveID, Convert.ToDecimal(item.TotalMoveQty)
                                    , "Location In", "In", item.ItemID, "", ""
                                    , the_record.LocationIDTo, "", "Move In");
                                dt_inv.INV_StockFlows.InsertOnSubmit(move_in_new_Stock_record);
                            }
                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();
            }





            else if (transactionType == "stock_in")
            {

                // Stock-in: posts incoming quantities at the stock-in's LocationID, splitting
                // expiry-tracked lines into one row per expiry entry.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                var the_record = dt_inv.INV_StockIns.Where(c => c.StockInID == transactionID).FirstOrDefault();
                if (the_record != null)
                {


                    LINQs.Mst_Location LocationIdStockIn = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();

                    // Line items come from INV_StockInItemView, which supplies IsNeedExpire and
                    // TotalInQty for each line.
                    List<LINQs.INV_StockInItemView> Old_item_list = dt_inv.INV_StockInItemViews.Where(c => c.StockInID == the_record.StockInID).ToList();
                    List<string> in_item_ids = Old_item_list.Select(c => c.StockInItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => in_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();

                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        // The gate uses StockInStatus rather than Status; only "Completed" with
                        // Active true is posted.
                        if (the_record.StockInStatus == "Completed" && the_record.Active == true)
                        {
                            List<LINQs.INV_StockInItemView> in_item_list = Old_item_list.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                            foreach (LINQs.INV_StockInItemView new_move_item in in_item_list)
                            {

                                // Active expiry entries are loaded for every line but used only
                                // when IsNeedExpire is true. A line flagged for expiry that has no
                                // active entries posts no flow at all.
                                List<LINQs.INV_ExpireIn> expireList = dt_inv.INV_ExpireIns
                                                .Where(c => c.Active == true && c.StockInItemID == new_move_item.StockInItemID).ToList();

                                if (new_move_item.IsNeedExpire == true)
                                {
                                    foreach (LINQs.INV_ExpireIn expireRow in expireList)
                                    {

                                        // Looks for another active expiry entry of the same
                                        // original item and expiry date; the stock-in is not
                                        // filtered on, and the ItemExpireID filter excludes the
                                        // current entry. The earliest such entry supplies the
                                        // expiry-variant item to reuse, so stock of one item and
                                        // one date collects on a single variant.
                                        LINQs.INV_ExpireInView ExpireOld = dt_inv.INV_ExpireInViews
                                            .Where(c => c.Active == true && c.ItemIDFromSI == new_move_item.ItemID
                                            && c.ExpireDate == expireRow.ExpireDate && c.ItemExpireID != expireRow.ItemExpireID).OrderBy(c => c.CreatedOn).FirstOrDefault();

                                        // No earlier entry exists, so a new variant item is
                                        // created. CreateItemForExpire submits on its own master
                                        // context, so that item stays even if the inventory submit
                                        // later fails. The date goes into the item name as
                                        // dd/MM/yyyy, and ExpireDate.Value throws when the entry
                                        // has no date.
                                        if (ExpireOld == null)
                                        {
                                            string newItemID = CreateItemForExpire(new_move_item.ItemID, expireRow.CreatedBy
                                                , expireRow.ExpireDate.Value.ToString("dd/MM/yyyy"));

                                            // The quantity is the entry's own Qty, not the line
                                            // total. A line of 10 split into entries of 6 and 4
                                            // posts two In rows, of 6 and 4, on the variant items.
                                            LINQs.INV_StockFlow new_stock_record_for_expire = Do_Stock_FlowObject(
                                       "Manual In", new_move_item.StockInItemID, the_record.StockInNo
                                           , the_record.StockInDate.Value, "Stock In", the_record.StockInID, Convert.ToDecimal(expireRow.Qty)
                                           , "Manual In", "In", newItemID, "", ""
                                           , the_record.LocationID, LocationIdStockIn.LocationGroup, "Stock In");

                                            dt_inv.INV_StockFlows.InsertOnSubmit(new_stock_record_for_expire);

                                            // expireRow was loaded through dt_inv and is tracked,
                                            // so these links to the variant item and its flow row
                                            // are saved by the submit at the end of the branch.
                                            expireRow.NewItemID = newItemID;
                                            expireRow.StockflowID = new_stock_record_for_expire.StockFlowID;

                                        }
                                        else
                                        {

                                            // Reuses the earlier entry's variant item, so this row
                                            // adds to that item's existing balance.
                                            LINQs.INV_StockFlow new_stock_record_for_expire = Do_Stock_FlowObject(
                                                "Manual In", new_move_item.StockInItemID, the_record.StockInNo
                                                , the_record.StockInDate.Value, "Stock In", the_record.StockInID, Convert.ToDecimal(expireRow.Qty)
                                                , "Manual In", "In", ExpireOld.NewItemID, "", ""
                                                , the_record.LocationID, LocationIdStockIn.LocationGroup, "Stock In");

                                            dt_inv.INV_StockFlows.InsertOnSubmit(new_stock_record_for_expire);

                                            expireRow.NewItemID = ExpireOld.NewItemID;
                                            expireRow.StockflowID = new_stock_record_for_expire.StockFlowID;

                                        }


                                    }
                                }
                                else
                                {

                                    // Lines without expiry tracking post their whole TotalInQty on
                                    // the original item.
                                    LINQs.INV_StockFlow new_stock_record = Do_Stock_FlowObject(
                                           "Manual In", new_move_item.StockInItemID, the_record.StockInNo
                                               , the_record.StockInDate.Value, "Stock In", the_record.StockInID, Convert.ToDecimal(new_move_item.TotalInQty)
                                               , "Manual In", "In", new_move_item.ItemID, "", ""
                                               , the_record.LocationID, LocationIdStockIn.LocationGroup, "Stock In");

                                    dt_inv.INV_StockFlows.InsertOnSubmit(new_stock_record);

                                }

                            }


                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();

            }





            else if (transactionType == "stock_in_exception")
            {

                // Stock-in exception: the same delete-then-rebuild steps as stock_in, but it reads
                // lines from the INV_StockInItems table, has no expiry split, and uses RefType
                // "Manual In (Exception)".
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }

                var the_record = dt_inv.INV_StockIns.Where(c => c.StockInID == transactionID).FirstOrDefault();
                LINQs.INV_StockException the_recordEx = dt_inv.INV_StockExceptions.Where(c => c.StockExceptionID == transactionID).FirstOrDefault();


                if (the_record != null)
                {


                    LINQs.Mst_Location LocationIdStockIn = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();

                    List<LINQs.INV_StockInItem> Old_item_list = dt_inv.INV_StockInItems.Where(c => c.StockInID == the_record.StockInID).ToList();
                    List<string> in_item_ids = Old_item_list.Select(c => c.StockInItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => in_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();

                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        if (the_record.StockInStatus == "Completed" && the_record.Active == true)
                        {
                            List<LINQs.INV_StockInItem> in_item_list = Old_item_list.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();


                            foreach (LINQs.INV_StockInItem stockInItem in in_item_list)
                            {

                                LINQs.INV_StockFlow new_stock_in_for_exception =
                                  Do_Stock_FlowObject(
                                  "Manual In (Exception)", stockInItem.StockInItemID, the_record.StockInNo
                                  , the_record.StockInDate.Value, "Stock In", the_record.StockInID, Convert.ToDecimal(stockInItem.TotalInQty)
                                  , "Manual In", "In", stockInItem.ItemID, "", ""
                                  , the_record.LocationID, LocationIdStockIn.LocationGroup, "Stock In");

                                dt_inv.INV_StockFlows.InsertOnSubmit(new_stock_in_for_exception);

                            }


                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();

            }



            else if (transactionType == "store_issue")
            {

                // Store issue: each active line of an issue with IssueStatus "Issued" and Active
                // true becomes one Out row at the issue's LocationID; no matching In row is
                // written here.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                var the_record = dt_inv.INV_StoreIssues.Where(c => c.IssueID == transactionID).FirstOrDefault();
                if (the_record != null)
                {

                    string stockOutLocationID = "";
                    LINQs.Mst_Location LocationID = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();

                    LINQs.EMR_StationLocationView get_warehouose = dt_emr.EMR_StationLocationViews.Where(c => c.StationID == the_record.StationID
                    && c.LocationType == "Warehouse" && c.Active == true).FirstOrDefault();

                    if (get_warehouose != null)
                    {
                        stockOutLocationID = get_warehouose.LocationID;
                    }


                    List<LINQs.INV_StoreIssueItem> Old_item_list = dt_inv.INV_StoreIssueItems.Where(c => c.IssueID == the_record.IssueID).ToList();
                    List<string> in_item_ids = Old_item_list.Select(c => c.IssueItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => in_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();


                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        // The posting status here is "Issued", not "Completed".
                        if (the_record.IssueStatus == "Issued" && the_record.Active == true)
                        {
                            List<LINQs.INV_StoreIssueItem> Sale_item_list = Old_item_list.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();

                            foreach (var item in Sale_item_list)
                            {
                                LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                                     "Store Issued (Location Move)", item.IssueItemID, the_record.IssueNo
                                     , the_record.IssueOn.Value, "Store Issued (Location Move)", the_record.IssueID
                                     , Convert.ToDecimal(item.TotalIssueQty)
                                     , "Location Out", "Out", item.ItemID, "", ""
                                     , the_record.LocationID, LocationID.LocationGroup, "Store Issued (Location Move)");

                                dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                            }
                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();
            }


            else if (transactionType == "store_receipt")
            {

                // Store receipt: active lines of a receipt with ReceiptStatus "Received" and
                // Active true become In rows at the receipt's LocationID.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                var the_record = dt_inv.INV_StoreReceipts.Where(c => c.ReceiptID == transactionID).FirstOrDefault();
                if (the_record != null)
                {
                    LINQs.Mst_Location LocationID = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();


                    List<LINQs.INV_StoreReceiptItemView> Old_item_list = dt_inv.INV_StoreReceiptItemViews.Where(c => c.ReceiptID == the_record.ReceiptID).ToList();
                    List<string> the_DO_item_ids = Old_item_list.Select(c => c.ReceiptItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => the_DO_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();


                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        if (the_record.ReceiptStatus == "Received" && the_record.Active == true)
                        {
                            // Unlike the other branches, lines are not ordered by CreatedOn; that
                            // only changes the queue order of the rows.
                            List<LINQs.INV_StoreReceiptItemView> Sale_item_list = Old_item_list.Where(c => c.Active == true).ToList();

                            foreach (var item in Sale_item_list)
                            {
                                // The gate tests ReceiptQty, but the posted quantity is
                                // TotalReceiptQty; a line whose ReceiptQty is zero or less posts
                                // nothing, whatever its total.
                                if (item.ReceiptQty > 0)
                                {
                                    // Channel is the receipt's Reason after an "SR - " prefix: a
                                    // reason X gives "SR - X", and a null Reason gives just "SR -
                                    // ".
                                    LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                                        "Store Received", item.ReceiptItemID, the_record.ReceiptNo /*Receipt number*/
                                        , the_record.ReceiptOn.Value, "SRID", the_record.ReceiptID/*Receipt ID*/
                                        , Convert.ToDecimal(item.TotalReceiptQty)
                                        , "Store Received", "In", item.ItemID, "", ""
                                        , the_record.LocationID, LocationID.LocationGroup, "SR - " + the_record.Reason);

                                    dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                                }
                            }
                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();
            }


            else if (transactionType == "stock_sell")
            {

                // Sale: the invoice and its lines are read through the billing context while flows
                // are written through dt_inv, so the billing data is only read here.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                var the_record = dt_billing.EMR_Invoices.Where(c => c.InvoiceID == transactionID).FirstOrDefault();
                if (the_record != null)
                {
                    LINQs.Mst_Location LocationID = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();


                    List<LINQs.EMR_InvoiceItemView> Old_item_list = dt_billing.EMR_InvoiceItemViews.Where(c => c.InvoiceID == the_record.InvoiceID).ToList();
                    List<string> the_DO_item_ids = Old_item_list.Select(c => c.InvoiceItemID).ToList();

                    List<LINQs.INV_StockFlow> to_delete_stock = dt_inv.INV_StockFlows.Where(c => the_DO_item_ids.Contains(c.RefID)).ToList();
                    dt_inv.INV_StockFlows.DeleteAllOnSubmit(to_delete_stock);
                    dt_inv.SubmitChanges();


                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        // Both "Completed" and "Credit Completed" invoices post stock, and every
                        // line of the invoice is considered, with no Active filter on the lines.
                        if ((the_record.Status == "Completed" || the_record.Status == "Credit Completed") && the_record.Active == true)
                        {

                            foreach (var item in Old_item_list)
                            {

                                // IsOuterMedicine != true lets null through, while IsStockCheck ==
                                // true needs an explicit true, so a line whose stock-check flag is
                                // null posts nothing.
                                if (item.IsOuterMedicine != true && item.IsStockCheck == true)
                                {
                                    // Qty is posted unsigned as an Out at the invoice's
                                    // LocationID; RefID is the invoice line ID, which is what the
                                    // deletion step above matches.
                                    LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                                        "Sale", item.InvoiceItemID, the_record.InvoiceNo  /*invoice number*/
                                        , the_record.InvoiceDate.Value, "Invoice ID", the_record.InvoiceID /*invoice id*/
                                        , Convert.ToDecimal(item.Qty)
                                        , "Sale", "Out", item.ItemID, "", ""
                                        , the_record.LocationID, LocationID.LocationGroup, "Sale");

                                    dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                                }
                            }

                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();
            }


            else if (transactionType == "stock_adjust")
            {

                // Adjustment: transactionID here is an adjustment line ID, not a header ID. Each
                // flow built below has RefID equal to that line ID, so this single delete is what
                // clears the previous row; only the first match is removed.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }


                // The view row supplies both line fields (AdjustQty, ItemID) and header fields
                // (AdjustmentNo, AdjustmentDate, LocationID).
                var the_record = dt_inv.INV_AdjustmentItemViews.Where(c => c.AdjustmentItemID == transactionID).FirstOrDefault();
                if (the_record != null)
                {
                    LINQs.Mst_Location LocationID = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.LocationID).FirstOrDefault();



                    // An inactive line keeps only the deletion above, so deactivating a line
                    // removes its stock effect.
                    if (the_record.Active == true)
                    {
                        // The sign of AdjustQty picks the direction and the stored quantity is
                        // always positive: +3 posts In 3, -4 posts Out 4, and 0 posts nothing.
                        // AdjustQty and AdjustmentDate are passed straight to decimal and DateTime
                        // parameters, so the view exposes them as non-nullable.
                        if (the_record.AdjustQty > 0)
                        {
                            LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                                "Adjust", the_record.AdjustmentItemID, the_record.AdjustmentNo
                                , the_record.AdjustmentDate, "ADID", the_record.AdjustmentID
                                , the_record.AdjustQty
                                , "Adjust", "In", the_record.ItemID, "", ""
                                , the_record.LocationID, LocationID.LocationGroup, "Adjust");

                            dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                        }
                        else if (the_record.AdjustQty < 0)
                        {
                            LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                              "Adjust", the_record.AdjustmentItemID, the_record.AdjustmentNo
                              , the_record.AdjustmentDate, "ADID", the_record.AdjustmentID
                              , (the_record.AdjustQty * -1)
                              , "Adjust", "Out", the_record.ItemID, "", ""
                              , the_record.LocationID, LocationID.LocationGroup, "Adjust");

                            dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                        }
                    }
                    /*------End insert to stock ------------------*/

                }
                dt_inv.SubmitChanges();
            }



            else if (transactionType == "stock_exception")
            {

                // Stock exception: completed, active exceptions of any type other than "FOC (In)"
                // post one Out row per line at FromLocation. This branch removes only the
                // header-keyed flow before inserting.
                var the_delete_record = dt_inv.INV_StockFlows.Where(c => c.RefID == transactionID).FirstOrDefault();
                if (the_delete_record != null)
                {
                    dt_inv.INV_StockFlows.DeleteOnSubmit(the_delete_record);
                }

                var the_record = dt_inv.INV_StockExceptions.Where(c => c.StockExceptionID == transactionID).FirstOrDefault();
                if (the_record != null)
                {

                    LINQs.Mst_Location LocationFrom = dt_master.Mst_Locations.Where(c => c.LocationID == the_record.FromLocation).FirstOrDefault();


                    List<LINQs.INV_StockExceptionItem> Old_item_list = dt_inv.INV_StockExceptionItems.Where(c => c.StockExceptionID == the_record.StockExceptionID).ToList();

                    /*-----Start insert to stock ------------------*/
                    if (the_record != null)
                    {
                        if (the_record.Status == "Completed" && the_record.ExceptionType != "FOC (In)" && the_record.Active == true)
                        {
                            foreach (var item in Old_item_list)
                            {
                                // RefType and FlowTitle embed the exception type with different
                                // spacing. For a type X, RefType is "Manual Out  ( X )", with two
                                // spaces after Out, and FlowTitle is "Manual Out ( X )".
                                LINQs.INV_StockFlow new_Stock_record = Do_Stock_FlowObject(
                                     "Manual Out  ( " + the_record.ExceptionType + " )", item.StockExceptionItemID, the_record.ExceptionNo
                                     , the_record.Date.Value, "Stock Exception", the_record.StockExceptionID, Convert.ToDecimal(item.TotalQty)
                                     , "Manual Out ( " + the_record.ExceptionType + " )", "Out", item.ItemID, "", ""
                                     , the_record.FromLocation, LocationFrom.LocationGroup, "Stock Exception");

                                dt_inv.INV_StockFlows.InsertOnSubmit(new_Stock_record);
                            }
                        }
                    }

                }
                dt_inv.SubmitChanges();
            }



            // Returned for every branch, including an unrecognised transactionType that did
            // nothing.
            string status = "Success";
            return status;
        }

        /// <summary>
        /// Creates and commits a copy of an item for one expiry date and returns the new ItemID;
        /// OLdItemID must name an active item. Only the name and IsStockCheck are copied, with the
        /// date appended, so name N and date D give "N( D)". PrimaryItemID points back to
        /// OLdItemID, which is how check_stock_balanceForAllExpire gathers the variants of an item.
        /// </summary>
        public static string CreateItemForExpire(string OLdItemID, string user_id, string ExpiredDate)
        {

            LINQs.LINQ_MasterDataContext dt_master = new LINQs.LINQ_MasterDataContext();

            LINQs.EMR_Item new_item_for_expiredate = new LINQs.EMR_Item();

            LINQs.EMR_Item get_old_item = dt_master.EMR_Items.Where(c => c.Active == true && c.ItemID == OLdItemID).FirstOrDefault();

            // ItemID and LastAction each get their own new GUID; ItemGroupID is set to an empty
            // string, not copied from the source item.
            new_item_for_expiredate = new LINQs.EMR_Item
            {
                CreatedBy = user_id,
                ModifiedBy = user_id,
                CreatedOn = DateTime.Now,
                ModifiedOn = DateTime.Now,

                Active = true,

                ItemID = Guid.NewGuid().ToString(),
                LastAction = Guid.NewGuid().ToString(),
                ItemName = get_old_item.ItemName + "( " + ExpiredDate + ")",
                PrimaryItemID = OLdItemID,
                ItemGroupID = "",
                IsStockCheck = get_old_item.IsStockCheck

            };

            dt_master.EMR_Items.InsertOnSubmit(new_item_for_expiredate);
            // This submit runs on the method's own master context, independent of any inventory
            // submit by the caller.
            dt_master.SubmitChanges();

            string itemid = new_item_for_expiredate.ItemID;
            return itemid;

        }

        /// <summary>
        /// Checks every active line of a store issue against the stock at location_id and returns
        /// "Success" or a message naming the short items. Each line goes through
        /// check_stock_balance on its own. Two lines of the same item are therefore each compared
        /// with the full balance, not with their combined quantity.
        /// </summary>
        public static string check_all_stock_balance(string date, string issue_id, string location_id)
        {

            LINQs.LINQ_INVDataContext dt_inv = new LINQs.LINQ_INVDataContext();


            String status = "";
            int count = 0;



            System.Globalization.CultureInfo provider = new
              System.Globalization.CultureInfo("en-US");


            DateTime convertedDate = DateTime.Today;
            DateTime.TryParseExact(
                date,
                "yyyy/MM/dd hh:mm:ss tt",
                provider,
                System.Globalization.DateTimeStyles.None,
                out convertedDate);



            var issue_item_list = dt_inv.INV_StoreIssueItemViews.Where(c => c.Active == true && c.IssueID == issue_id).ToList();

            if (issue_item_list != null)
            {


                // The array is sized to the line count, the most failures possible, so count never
                // runs past its end.
                String[] Failedcases = new String[issue_item_list.Count];

                foreach (var move_item in issue_item_list)
                {

                    // check_stock_balance returns the decimal as a current-culture string, and
                    // Convert.ToDecimal reads it back with the same culture.
                    decimal total_avaliable_stock_qty = Convert.ToDecimal(check_stock_balance(date, move_item.ItemID, location_id));

                    // A line fails when its TotalIssueQty exceeds the balance, but only when the
                    // balance is zero or more; a balance of -2 against a request of 5 does not
                    // flag the line.
                    if (move_item.TotalIssueQty > total_avaliable_stock_qty && total_avaliable_stock_qty >= 0)
                    {
                        Failedcases[count] = move_item.ItemName;
                        count++;

                    }
                }



                // Each name is followed by " ,". Two failures A and B give "A ,B , are  not
                // enought in stock.", and one gives "A , is not enought in stock.".
                for (int i = 0; i < count; i++)
                {
                    status = status + Failedcases[i] + " ,";
                }

                if (count > 1)
                {
                    status = status + " are  not enought in stock.";
                }

                else if (count == 1)
                {
                    status = status + " is not enought in stock.";
                }

                else
                {
                    // With no failures, the empty status becomes "Success".
                    status = "Success";

                }



            }
            else
            {
                status = "Success";
            }

            return status;

        }


        /// <summary>
        /// Returns the closing balance of one item at one location for the parsed day, as a string.
        /// A found item whose IsStockCheck converts to false reports "0"; Convert.ToBoolean also
        /// gives false for a null flag. An item that is not found, or is stock-checked, goes to
        /// INV_Stock_Flow_Summary_By_Item, and a query with no result row also gives "0".
        /// </summary>
        public static string check_stock_balance(string date, string item_id, string location_id)
        {

            LINQs.LINQ_INVDataContext dt_inv = new LINQs.LINQ_INVDataContext();
            LINQs.LINQ_MasterDataContext dt_master = new LINQs.LINQ_MasterDataContext();



            System.Globalization.CultureInfo provider = new
              System.Globalization.CultureInfo("en-US");


            DateTime convertedDate = DateTime.Today;
            // The string must match "yyyy/MM/dd hh:mm:ss tt" under en-US, a 12-hour clock with AM
            // or PM. On a mismatch TryParseExact sets convertedDate to DateTime.MinValue, which
            // replaces the Today value it started with, and the summary is asked for that date.
            DateTime.TryParseExact(
                date,
                "yyyy/MM/dd hh:mm:ss tt",
                provider,
                System.Globalization.DateTimeStyles.None,
                out convertedDate);



            LINQs.EMR_Item prIXD = dt_master.EMR_Items.Where(c => c.Active == true && c.ItemID == item_id).FirstOrDefault();

            decimal total_avaliable_stock_qty;
            total_avaliable_stock_qty = 0;

            if (prIXD != null && Convert.ToBoolean(prIXD.IsStockCheck) == false)
            {
                total_avaliable_stock_qty = 0;
            }
            else
            {

                // Start and end are both the day of convertedDate with the time dropped; only the
                // Closing of the first result row is used.
                var bal = dt_inv.INV_Stock_Flow_Summary_By_Item(convertedDate.Date, convertedDate.Date, item_id, location_id, "").FirstOrDefault();
                if (bal != null)
                {
                    total_avaliable_stock_qty = bal.Closing;
                }

            }







            return total_avaliable_stock_qty.ToString();

        }

        /// <summary>
        /// Sums the flow table directly: all In rows minus all Out rows up to and including the
        /// given day, for the item and every active item whose PrimaryItemID is that item. For
        /// example, In rows of 10 and 5 and an Out of 3 give "12". The filter is on FlowOn, the
        /// time a row was written, so a document rebuilt by update_stock_transaction counts from
        /// the day of its rebuild.
        /// </summary>
        public static string check_stock_balanceForAllExpire(string date, string item_id, string location_id)
        {

            LINQs.LINQ_MasterDataContext dt_master = new LINQs.LINQ_MasterDataContext();
            LINQs.LINQ_INVDataContext dt_inv = new LINQs.LINQ_INVDataContext();



            System.Globalization.CultureInfo provider = new
              System.Globalization.CultureInfo("en-US");


            DateTime date_search = DateTime.Today;
            // This is the same parse as check_stock_balance. A mismatch leaves date_search at
            // DateTime.MinValue, so practically no flow passes the date filter and the result is
            // "0".
            DateTime.TryParseExact(
                date,
                "yyyy/MM/dd hh:mm:ss tt",
                provider,
                System.Globalization.DateTimeStyles.None,
                out date_search);


            // The item itself must be active to be counted, and inactive variants are also left
            // out.
            List<string> ItemList = dt_master.EMR_Items.Where(c => c.Active == true && (c.ItemID == item_id || c.PrimaryItemID == item_id)).Select(c => c.ItemID).ToList();


            decimal in_qty;
            in_qty = 0;
            decimal out_qty;
            out_qty = 0;



            // Both lists are loaded in full and summed in memory, so a long flow history means
            // many rows fetched per call.
            var stockFlow_in_list = dt_inv.INV_StockFlows.Where(c =>

                                              (c.FlowOn.Date <= date_search.Date) && (ItemList.Contains(c.ItemID))
                                              && c.LocationID == location_id && c.FlowType == "In").ToList();

            if (stockFlow_in_list.Count != 0)
            {
                in_qty = stockFlow_in_list.Select(c => c.FlowQty).Sum();
            }




            var stockFlow_out_list = dt_inv.INV_StockFlows.Where(c =>

                                              (c.FlowOn.Date <= date_search.Date) && (ItemList.Contains(c.ItemID))
                                              && c.LocationID == location_id && c.FlowType == "Out").ToList();

            if (stockFlow_out_list.Count != 0)
            {
                out_qty = stockFlow_out_list.Select(c => c.FlowQty).Sum();
            }


            decimal total_avaliable_stock_qty;
            total_avaliable_stock_qty = 0;
            total_avaliable_stock_qty = in_qty - out_qty;



            return total_avaliable_stock_qty.ToString();

        }


        /// <summary>
        /// Finds stock for a visit. It goes from the visit to an active station-location row for
        /// the visit's location, then to that station's active warehouse flagged IsStockInOutStore.
        /// It returns the item's closing balance there on the visit's VisitOn date. "Add Warehouse"
        /// is returned when no such warehouse exists, so callers must handle a non-numeric result;
        /// a missing visit or station link gives "0".
        /// </summary>
        public static string check_stock_balanceByStation(string date, string item_id, string VisitID)
        {

            LINQs.LINQ_INVDataContext dt_inv = new LINQs.LINQ_INVDataContext();
            LINQs.LINQ_EMRDataContext dt_emr = new LINQs.LINQ_EMRDataContext();



            decimal total_avaliable_stock_qty;
            total_avaliable_stock_qty = 0;


            System.Globalization.CultureInfo provider = new
              System.Globalization.CultureInfo("en-US");


            DateTime convertedDate = DateTime.Today;
            DateTime.TryParseExact(
                date,
                "yyyy/MM/dd hh:mm:ss tt",
                provider,
                System.Globalization.DateTimeStyles.None,
                out convertedDate);


            LINQs.EMR_VisitView the_Visit = dt_emr.EMR_VisitViews.Where(c => c.Active == true && c.VisitID == VisitID).FirstOrDefault();

            if (the_Visit != null)
            {
                // When a location belongs to several active stations, FirstOrDefault takes one
                // with no ordering, so which station's warehouse is used is not fixed.
                LINQs.EMR_StationLocationView the_accessLocation =
                    dt_emr.EMR_StationLocationViews.Where(c => c.Active == true
                         && c.LocationID == the_Visit.LocationID).FirstOrDefault();

                if (the_accessLocation != null)
                {

                    LINQs.EMR_StationLocationView get_warehouose = dt_emr.EMR_StationLocationViews.Where(c => c.Active == true
                        && c.StationID == the_accessLocation.StationID && c.LocationType == "Warehouse" && c.IsStockInOutStore == true).FirstOrDefault();

                    if (get_warehouose == null)
                    {
                        return "Add Warehouse";
                    }


                    // VisitOn.Value throws InvalidOperationException when the visit has no date;
                    // start and end are both the visit's day.
                    var bal = dt_inv.INV_Stock_Flow_Summary_By_Item(
                          the_Visit.VisitOn.Value.Date, the_Visit.VisitOn.Value.Date, item_id, get_warehouose.LocationID, "").FirstOrDefault();
                    if (bal != null)
                    {
                        total_avaliable_stock_qty = bal.Closing;
                    }




                }
                else
                {
                    total_avaliable_stock_qty = 0;
                }


            }
            else
            {
                total_avaliable_stock_qty = 0;

            }





            return total_avaliable_stock_qty.ToString();

        }


    }
}
