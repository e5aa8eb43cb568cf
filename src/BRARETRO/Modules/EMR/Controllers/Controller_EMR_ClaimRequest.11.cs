/*
 * Builds an indent claim request for one station from its warehouse stock-ins. A new header is
 * created through SaveIndentClaimRequest. The code then walks the station's active warehouse
 * locations of the three listed clinic types, their completed stock-ins from supplier "Other"
 * within the date range, and each stock-in item with a positive cost. It adds a claim item for
 * every stock-in item not yet claimed. Finally it recomputes the header's TotalCost from its
 * active items and returns "Success~" followed by the request ID, which is taken from the second
 * '~'-separated field of the save result.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using System.Data.Linq.SqlClient;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadIndentClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            string result_request;
            DateTime from_date_search;
            DateTime to_date_search;
            EMR_IndentClaimRequest OG_OPD_claim_request_record;

            // Access is checked before anything is saved, so a caller without read rights creates
            // no header.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            var billconDB = new LINQ_BillingDataContext();
            var emrconDB = new LINQ_EMRDataContext();
            var invconDB = new LINQ_INVDataContext();
            // The header is saved first with status "New" and total "0", and its total is replaced
            // at the end. If the returned string has no '~', each later Split('~')[1] throws
            // IndexOutOfRangeException.
            result_request = SaveIndentClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", RequestID);
            CultureInfo cultures = new CultureInfo("en-US");
            from_date_search = DateTime.Today;
            to_date_search = DateTime.Today;
            // Both bounds must match this exact en-US pattern: a four-digit year, month and day
            // separated by slashes, then a 12-hour hh:mm:ss time and AM or PM.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", cultures, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", cultures, DateTimeStyles.None, out to_date_search);

            var st_list = emrconDB.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Warehouse" && (c.ClinicTypeName == "SSB Clinic" || c.ClinicTypeName == "Enterprise" || c.ClinicTypeName == "Workers' Hospital")).ToList();

            foreach (var item in st_list)
            {
                // Only the date parts are compared, so both ends are inclusive whole days. A
                // stock-in late on the to_date day is still included even when to_date's time is
                // earlier.
                var visit_list = invconDB.INV_StockInViews.Where(c => c.Active == true && c.LocationID == item.LocationID && c.StockInDate.Value.Date >= from_date_search.Date && c.StockInDate.Value.Date <= to_date_search.Date && c.StockInStatus == "Completed" && c.StockInSupplierID == "Other").ToList();
                foreach (var visit in visit_list)
                {
                    var item_list = invconDB.INV_StockInItemViews.Where(c => c.Active == true && c.StockInID == visit.StockInID && c.TotalCost > 0).ToList().OrderByDescending(c => c.StockInNo);
                    foreach (var row in item_list)
                    {
                        // The lookup is not limited to this request, so an item already held by
                        // any active claim item is skipped. Each stock-in item is therefore
                        // claimed at most once.
                        var item_record = emrconDB.EMR_IndentClaimRequestItems.Where(c => c.Active == true && c.IssueItemID == row.StockInItemID).FirstOrDefault();
                        if (item_record == null)
                        {
                            string request_id = result_request.Split('~')[1];
                            if (request_id != null && request_id != "")
                            {
                                var new_record = new EMR_IndentClaimRequestItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    IndentClaimRequestItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                emrconDB.EMR_IndentClaimRequestItems.InsertOnSubmit(new_record);

                                new_record.ModifiedBy = RequestID;
                                new_record.ModifiedOn = DateTime.Now;
                                new_record.LastAction = Guid.NewGuid().ToString();

                                new_record.IndentClaimRequestID = request_id;
                                new_record.IssueItemID = row.StockInItemID;
                                new_record.TotalCost = row.TotalCost;

                                // Saving after each insert lets the lookup above see rows added
                                // earlier in this same run.
                                emrconDB.SubmitChanges();
                            }
                        }
                    }
                }
            }

            OG_OPD_claim_request_record = emrconDB.EMR_IndentClaimRequests.Where(c => c.Active == true && c.IndentClaimRequestID == result_request.Split('~')[1]).FirstOrDefault();
            if (OG_OPD_claim_request_record != null)
            {
                // In SQL, summing over no rows gives null, so a request with no items gets a
                // TotalCost of 0.
                decimal? fz = emrconDB.EMR_IndentClaimRequestItems.Where(c => c.Active == true && c.IndentClaimRequestID == OG_OPD_claim_request_record.IndentClaimRequestID).Select(c => c.TotalCost).Sum();
                OG_OPD_claim_request_record.TotalCost = fz ?? 0;
                emrconDB.SubmitChanges();
            }

            string return_result = "Success~" + result_request.Split('~')[1];
            return return_result;
        }
    }
}
