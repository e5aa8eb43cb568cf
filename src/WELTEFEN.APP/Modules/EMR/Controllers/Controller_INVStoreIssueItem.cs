/*
 * Builds a JSON array describing each active line of one store issue, adding live stock figures
 * and totals that may draw on other issues. After a read-access check, the issue's active lines
 * are loaded in one query; then, for each line, further queries fetch today's request summary, the
 * stock balance at the station's main and sub locations, and other active issue lines with the
 * same MR number and item number. Those extra results are merged with the line's own fields into
 * one JSON object per line, and the array is returned as a string.
 */
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Data;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using RestSharp;
using Newtonsoft.Json;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_INVStoreIssueItem
    {
      
        



        /// <summary>
        /// Throws before touching any data context when the caller lacks read access for this
        /// program; returns an empty array string when the issue has no active lines.
        /// </summary>
        public static string GetAllIssueItemDataJSON(string issue_id, string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_INVDataContext inv_linqDB = new LINQ_INVDataContext();

            LINQ_EMRDataContext emr_linq = new LINQ_EMRDataContext();

            // ToList loads all lines up front, so the queries inside the loop run against a
            // materialized list rather than an open enumeration.
            var all_active = inv_linqDB.INV_StoreIssueItemViews.Where(c => c.Active == true && c.IssueID == issue_id)
                .Select(c => new INV_StoreIssueItemView
                {
                    IssueItemID = c.IssueItemID,
                    ItemName = c.ItemName,
                    ItemID = c.ItemID,
                    IssueID = c.IssueID,
                    MRNo = c.MRNo,
                    GenericID = c.GenericID,
                    GenericName = c.GenericName,
                    IssueNo = c.IssueNo,
                    RequestQty = c.RequestQty,
                    RemainQty = c.RemainQty,
                    IssuedQty = c.IssuedQty,
                    RefID = c.RefID,
                    UnitID = c.UnitID,
                    DefaultUnitQty = c.DefaultUnitQty,
                    TotalIssueQty = c.TotalIssueQty,
                    UomLabel = c.UomLabel,
                    IssuedUOM = c.IssuedUOM,
                    IssueRemarks = c.IssueRemarks,
                    StockInHand = c.StockInHand,
                    ItemNo = c.ItemNo,
                    StationID = c.StationID,
                    OtherIssue = c.OtherIssue,
                    OtherTotalIssueQty = c.OtherTotalIssueQty,
                    StationBalanceQTY = c.StationBalanceQTY,
                    RejectQTY = c.RejectQTY
                }).ToList();


            JArray jsonARR = new JArray();


            // Location IDs are looked up by name and shared across rows; they stay empty or become
            // null when no matching location exists, and stock is then reported as zero.
            string main_loc = "";
            string sub_loc = "";

            int i = 1;
            foreach (var row in all_active)
            {



                dynamic jsonOBJ = new JObject();
                // Summary covers today only, for this item and the row's station, with the last
                // two filters left empty; only its first row is used, for TotalRequest.
                var request_qty = inv_linqDB.INV_Stock_Request_Summary_By_Item(DateTime.Now.Date, DateTime.Now.Date, row.ItemID, row.StationID, "", "")
                    .FirstOrDefault();

                if (i == 1)
                {
                    // Matching is case-insensitive on the location name, so any active location
                    // whose name contains "main" or "sub" qualifies and the first one returned is
                    // taken.
                    main_loc = emr_linq.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == row.StationID && c.LocationName.ToLower().Contains("main")).Select(c => c.LocationID).FirstOrDefault();
                    sub_loc = emr_linq.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == row.StationID && c.LocationName.ToLower().Contains("sub")).Select(c => c.LocationID).FirstOrDefault();
                }

                string main_stock = "0";
                string sub_stock = "0";
                if (main_loc != "" && main_loc != null)
                {
                    // The timestamp uses a 12-hour clock with an AM/PM marker, so the balance is
                    // read as of the current moment.
                    main_stock = Controller_Stock.check_stock_balanceForAllExpire(DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), row.ItemID, main_loc);
                }

                if (sub_loc != "" && sub_loc != null)
                {
                    sub_stock = Controller_Stock.check_stock_balanceForAllExpire(DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"), row.ItemID, sub_loc);
                }



                // The match includes this row's own line, since only MRNo and ItemNo are compared;
                // the loop below excludes it by IssueID.
                var other_data = inv_linqDB.INV_StoreIssueItemViews.Where(c => c.Active == true && c.MRNo == row.MRNo & c.ItemNo == row.ItemNo).ToList();

                jsonOBJ.IssueItemID = row.IssueItemID;
                jsonOBJ.IssueItemID = row.IssueItemID;
                jsonOBJ.ItemName = row.ItemName;
                jsonOBJ.ItemID = row.ItemID;
                jsonOBJ.IssueID = row.IssueID;
                jsonOBJ.IssueOn = row.IssueOn;
                jsonOBJ.IssueStatus = row.IssueStatus;
                jsonOBJ.LocationName = row.LocationName;
                jsonOBJ.MRNo = row.MRNo;
                jsonOBJ.GenericID = row.GenericID;
                jsonOBJ.GenericName = row.GenericName;
                jsonOBJ.IssueNo = row.IssueNo;
                jsonOBJ.RequestQty = row.RequestQty;
                jsonOBJ.RemainQty = row.RemainQty;
                jsonOBJ.IssuedQty = row.IssuedQty;
                if (other_data == null)
                {
                    jsonOBJ.TotalIssueQty = row.TotalIssueQty;
                    jsonOBJ.OtherIssue = row.OtherIssue;
                }
                else
                {

                    // With several other lines, each one overwrites the totals rather than adding
                    // to a running sum, so only the last qualifying line counts: row total 5 with
                    // others 3 then 2 gives 7.
                    if (other_data.Count() > 1)
                    {
                        foreach (var data in other_data)
                        {
                            if (data.IssueID != row.IssueID)
                            {
                                // A zero or negative quantity on the other line leaves the row's
                                // own total unchanged.
                                if (data.TotalIssueQty > 0)
                                {
                                    jsonOBJ.TotalIssueQty = row.TotalIssueQty + data.TotalIssueQty;
                                }
                                else
                                {
                                    jsonOBJ.TotalIssueQty = row.TotalIssueQty;
                                }

                                if (data.OtherTotalIssueQty > 0)
                                {
                                    jsonOBJ.OtherTotalIssueQty = row.OtherTotalIssueQty + data.OtherTotalIssueQty;
                                }
                                else
                                {
                                    jsonOBJ.OtherTotalIssueQty = row.OtherTotalIssueQty;
                                }


                            }
                        }
                    }
                    else
                    {
                        // Reached when the match is just this row's own line, or nothing at all,
                        // so the row's totals are passed through unchanged.
                        jsonOBJ.TotalIssueQty = row.TotalIssueQty;
                        jsonOBJ.OtherTotalIssueQty = row.OtherTotalIssueQty;
                    }



                }




                jsonOBJ.IssueBarcodes = row.IssueBarcodes;
                jsonOBJ.RefID = row.RefID;
                jsonOBJ.UnitID = row.UnitID;
                jsonOBJ.DefaultUnitQty = row.DefaultUnitQty;
                jsonOBJ.UomLabel = row.UomLabel;
                jsonOBJ.IssuedUOM = row.IssuedUOM;
                jsonOBJ.IssueRemarks = row.IssueRemarks;
                jsonOBJ.CreatedByCode = row.CreatedByCode;
                jsonOBJ.StockInHand = row.StockInHand;
                jsonOBJ.ItemNo = row.ItemNo;
                // Each balance defaults to "0" when its location is missing; Convert.ToDecimal
                // throws if a returned balance string is not numeric.
                jsonOBJ.StationBalanceQTY = Convert.ToDecimal(main_stock) + Convert.ToDecimal(sub_stock);
                jsonOBJ.RejectQTY = row.RejectQTY;

                // Falls back to 0 when no request summary exists for today.
                if (request_qty != null)
                {
                    jsonOBJ.TotalRequest = request_qty.RemainQty;
                }
                else
                {
                    jsonOBJ.TotalRequest = 0;
                }

                jsonARR.Add(jsonOBJ);

            }


            // JArray.ToString produces indented JSON.
            return jsonARR.ToString();
        }


    }
}
