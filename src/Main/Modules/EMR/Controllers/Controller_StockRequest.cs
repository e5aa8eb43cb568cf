/*
 * Builds inventory stock-request rows and rebuilds them for a material request.
 * update_stock_request first deletes the stock request keyed by the material request's own id and
 * every one keyed by any of its item ids, and commits. Then, if the request is active and past
 * "New" and not "Rejected", it inserts one fresh row per active item through
 * Do_Stock_RequestObject. Before each insert it scales the quantity by the largest active unit
 * conversion that starts from the item's unit. Inventory data comes from LINQ_INVDataContext and
 * unit data from LINQ_MasterDataContext, and the method returns "Success" on every path that
 * finishes.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;




namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_StockRequest
    {

        /// <summary>
        /// Only builds the entity and does not attach it to any context, so the caller must
        /// InsertOnSubmit and SubmitChanges it. StockRequestID gets a new GUID string, RequestOn
        /// and CreatedOn both take the local clock, and CreatedBy is left empty. Note the trailing
        /// order is station, location, then location group.
        /// </summary>
        public static INV_StockRequest Do_Stock_RequestObject(string ref_id, string ref_type, string ref_no, DateTime ref_date, decimal qty, decimal total_qty,
            decimal issue_qty, decimal total_issue,
            decimal remian_qty, decimal total_remain, string def_unit, string request_title, string sub_ref_id, string sub_ref_type, string itemid, string unit_id,
            string station_id, string location_id, string locationgroup)
        {

            INV_StockRequest requested_stock = new INV_StockRequest
            {
                RefID = ref_id,
                RefType = ref_type,
                StockRequestID = Guid.NewGuid().ToString(),
                RefNo = ref_no,
                RefDate = ref_date,
                RequestOn = DateTime.Now,
                RequestQty = qty,
                IssueQty = issue_qty,
                TotalIssueQty = total_issue,
                TotalRequestQty = total_qty,
                RemainQty = remian_qty,
                TotalRemainQty = total_remain,
                DefaultUnit = def_unit,
                RequestTitle = request_title,
                SubRefID = sub_ref_id,
                SubRefType = sub_ref_type,
                ItemID = itemid,
                UnitID = unit_id,
                CreatedBy = "",
                CreatedOn = DateTime.Now,
                LocationID = location_id,
                LocationGroup = locationgroup,
                StationID = station_id
            };

            return requested_stock;
        }


        /// <summary>
        /// Only the exact, case-sensitive type "material request" does any work; any other value
        /// skips everything and still returns "Success".
        /// </summary>
        public static string update_stock_request(string requestType, string requestID)
        {
            LINQ_INVDataContext dc_inv = new LINQ_INVDataContext();
            LINQ_MasterDataContext dc = new LINQ_MasterDataContext();

            if (requestType == "material request")
            {
                var mr_data = dc_inv.INV_MRs.Where(c => c.MRID == requestID).FirstOrDefault();
                if (mr_data != null)
                {
                    // Only the first stock request whose RefID equals the request id is queued for
                    // deletion. It is committed together with the item rows at the first
                    // SubmitChanges below.
                    var requested_stock = dc_inv.INV_StockRequests.Where(c => c.RefID == requestID).FirstOrDefault();
                    if (requested_stock != null)
                    {
                        dc_inv.INV_StockRequests.DeleteOnSubmit(requested_stock);
                    }

                    var the_record = dc_inv.INV_MRs.Where(c => c.MRID == requestID).FirstOrDefault();
                    if (the_record != null)
                    {


                        // All items are loaded, inactive ones included, so stock requests tied to
                        // inactive items are removed too even though they are not rebuilt.
                        var requested_items = dc_inv.INV_MRItems.Where(c => c.MRID == the_record.MRID).ToList();
                        List<string> in_item_ids = requested_items.Select(c => c.MRItemID).ToList();

                        // Contains on an in-memory list becomes an IN query; an empty item list
                        // matches nothing and deletes nothing.
                        var in_stock_requests = dc_inv.INV_StockRequests.Where(c => in_item_ids.Contains(c.RefID)).ToList();
                        dc_inv.INV_StockRequests.DeleteAllOnSubmit(in_stock_requests);
                        // Commits the deletions before any inserts are queued, so the rebuild
                        // below starts from no stock requests for this material request.
                        dc_inv.SubmitChanges();





                        if (the_record != null)
                        {
                            // Active must be exactly true, so a null Active also skips the
                            // rebuild, leaving the request with its stock requests removed.
                            if (the_record.MRStatus != "New" && the_record.MRStatus != "Rejected" && the_record.Active == true)
                            {
                                // Inserts follow item creation order; inactive items get no new
                                // stock request.
                                List<INV_MRItem> get_detail_items = requested_items.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
                                foreach (var new_move_item in get_detail_items)
                                {
                                    // The conversion is matched by source unit only and the
                                    // largest factor wins when several exist.
                                    var uom_conversion = dc.EMR_ItemUOMConversions
                                       .Where(c => c.Active == true && c.FromUOM == new_move_item.UnitID)
                                       .OrderByDescending(c => c.Conversion)
                                       .FirstOrDefault();

                                    // Defaults mean no conversion: factor 1 and the item's own
                                    // unit.
                                    decimal defaultuomCon = 1;
                                    string uom_id = "";
                                    string defaultunit = new_move_item.UnitID;
                                    // uom_id holds the unit's label, not its id, and it is later
                                    // passed as the default unit text.
                                    if (new_move_item.UnitID != "") uom_id = dc.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemUOMID == new_move_item.UnitID).Select(c => c.UomLabel).FirstOrDefault().ToString();
                                    // With a conversion, the label switches to the target unit's
                                    // label.
                                    if (uom_conversion != null)
                                    {
                                        defaultuomCon = Convert.ToDecimal(uom_conversion.Conversion);
                                        uom_id = dc.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemUOMID == uom_conversion.ToUOM).FirstOrDefault().UomLabel;
                                        defaultunit = dc.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemUOMID == uom_conversion.ToUOM).FirstOrDefault().ItemUOMID;
                                    }
                                    // Example: RequestQty 2 with a conversion factor of 12 gives
                                    // total_qty "24"; with no conversion it stays "2".
                                    string total_qty = (Convert.ToDecimal(new_move_item.RequestQty) * defaultuomCon).ToString();

                                    // Total issue is derived as total_qty minus the item's
                                    // TotalRemainQty, e.g. 24 − 10 = 14. "Manual Request" fills
                                    // both the title and the sub-reference type, the material
                                    // request id becomes the sub-reference id, and location and
                                    // location group are passed empty.
                                    var requestedStock = Do_Stock_RequestObject(new_move_item.MRItemID,
                                           the_record.MRType,
                                           the_record.MRNo,
                                           (DateTime)the_record.MRDate,
                                           Convert.ToDecimal(new_move_item.RequestQty),
                                           Convert.ToDecimal(total_qty),
                                           Convert.ToDecimal(new_move_item.IssueQty),
                                           Convert.ToDecimal(total_qty) - Convert.ToDecimal(new_move_item.TotalRemainQty),
                                            Convert.ToDecimal(new_move_item.RemainQty),
                                           Convert.ToDecimal(new_move_item.TotalRemainQty), uom_id, "Manual Request", the_record.MRID, "Manual Request", new_move_item.ItemID,
                                           new_move_item.UnitID, the_record.StationID, "", ""
                                           );
                                    dc_inv.INV_StockRequests.InsertOnSubmit(requestedStock);


                                }
                            }
                        }
                    }
                    // Commits the queued inserts; when no rebuild happened this only flushes
                    // nothing or the earlier deletes.
                    dc_inv.SubmitChanges();
                }
            }

            return "Success";
        }

    }
}
