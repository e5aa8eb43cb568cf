/*
 * Builds a claim request for one station over a date range. It first saves a new request header,
 * then walks the station's active hospital locations, the visits in range at each, and each
 * location's completed invoices with a positive cost. For every invoice not already in an active
 * claim item, it adds an item linked to the new request. Last, it sums the items' costs into the
 * header and returns "Success~" with the request id.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using BRARETRO.Controllers;
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadMMUClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            // The caller must have read access to the program, or the method throws before
            // anything is saved.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext db_billing = new LINQ_BillingDataContext();
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
    
            // The header is saved first with status "New" and total "0", because each item needs
            // its id; the id is the second '~'-separated part of the returned string.
            string result_request = SaveMMUClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", "", "", RequestID);
            var culture = new CultureInfo("en-US");
            // The hh and tt parts mean a 12-hour clock with an AM/PM marker, read with US culture.
            string format = "yyyy/MM/dd hh:mm:ss tt";

            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;

            DateTime.TryParseExact(from_date, format, culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, format, culture, DateTimeStyles.None, out to_date_search);

            var hospitals = db.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();
            foreach (var item in hospitals)
            {
                // Only the date part is compared, so both end days are included whatever their
                // times.
                var items = db.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID && (c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date)).ToList();
                foreach (var visit in items)
                {
                    var invoices = db_billing.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit.VisitID && c.Status == "Completed" && c.TotalCost > 0).ToList().OrderByDescending(c => c.PatientName);
                    foreach (var row in invoices)
                    {
                        // An invoice already linked to an active claim item is skipped, so running
                        // this again does not claim it twice.
                        var emr_claimrequestitem = db.EMR_MMU_ClaimRequestItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();
                        if (emr_claimrequestitem == null)
                        {
                            var drugcost = db.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                            var req_id = result_request.Split('~')[1];
                            if (req_id != null && req_id != "")
                            {
                                EMR_MMU_ClaimRequestItem claim_item = new EMR_MMU_ClaimRequestItem()
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    MMU_ClaimRequestItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                db.EMR_MMU_ClaimRequestItems.InsertOnSubmit(claim_item);

                                claim_item.ModifiedBy = RequestID;
                                claim_item.ModifiedOn = DateTime.Now;
                                claim_item.LastAction = Guid.NewGuid().ToString();

                                claim_item.MMU_ClaimRequestID = req_id;
                                claim_item.InvoiceID = row.InvoiceID;
                                // The drug cost is taken out and the consultation fee added; for
                                // example, a total of 500 with 120 in drugs and a 50 fee gives
                                // 430.
                                claim_item.TotalCost = row.TotalCost - drugcost.DrugCost + row.ConsultationFee;
                                // Each item is saved on its own as soon as it is built.
                                db.SubmitChanges();

                            }
                        }
                    }
                }
            }
            var claim_request_record = db.EMR_MMU_ClaimRequests.Where(c => c.Active == true && c.MMU_ClaimRequestID == result_request.Split('~')[1]).FirstOrDefault();
            if (claim_request_record != null)
            {
                var claim_request_items = db.EMR_MMU_ClaimRequestItems.Where(c => c.Active == true && c.MMU_ClaimRequestID == claim_request_record.MMU_ClaimRequestID);
                // A sum with no matching items comes back null and is stored as 0.
                claim_request_record.TotalCost = claim_request_items.Select(c => c.TotalCost).Sum() ?? 0;

                db.SubmitChanges();
            }

            return "Success~" + result_request.Split('~')[1];

        }
    }
}
