/*
 * Builds a claim request for one station over a date range: it creates the request record, then
 * attaches every qualifying invoice from that station's hospital locations as a claim item, and
 * finally stores the summed cost on the request. Control runs from an access check through
 * SaveClaimRequest, then nested loops over locations, visits and invoices, with the request ID
 * carried in the '~'-separated result string.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// Holds the station, the SaveClaimRequest result, the parsed search range and the reloaded
        /// request, and is shared by the query lambdas below.
        /// </summary>
        private class ClaimUploadState
        {
            public string station_id;
            public string result_request;
            public DateTime from_date_search;
            public DateTime to_date_search;
            public EMR_ClaimRequest claim_request_record;
        }

        /// <summary>
        /// Returns "Success~" followed by the new claim request ID.
        /// </summary>
        public static string UploadClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            var doctor =
                new ClaimUploadState
                {
                    station_id = station_id,
                    result_request = "",
                    from_date_search = DateTime.Today,
                    to_date_search = DateTime.Today,
                    claim_request_record = null
                };

            // The user must have read access to this program's code before anything is written.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");

            using (var dc_billing = new LINQ_BillingDataContext())
            using (var dc = new LINQ_EMRDataContext())
            {
                // The request is saved first so that its ID, the second '~'-separated field of the
                // result, exists before any items point at it.
                doctor.result_request = Controller_EMR_ClaimRequest.SaveClaimRequest("", RequestID, request_on, doctor.station_id, "", "", "", from_date, to_date, "New", "0", RequestID);

                var culture = new System.Globalization.CultureInfo("en-US");
                doctor.from_date_search = DateTime.Today;
                doctor.to_date_search = DateTime.Today;
                // Both dates must match the exact en-US pattern with AM/PM; if parsing fails,
                // today is used instead, which narrows the search to a single day.
                if (!DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out doctor.from_date_search))
                    doctor.from_date_search = DateTime.Today;
                if (!DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out doctor.to_date_search))
                    doctor.to_date_search = DateTime.Today;

                // Only active locations of type "Hospital" tied to the station are searched.
                var rows = dc.EMR_StationLocationViews
                    .Where(c => c.Active == true && c.StationID == doctor.station_id && c.LocationType == "Hospital")
                    .ToList();

                foreach (var item in rows)
                {
                    // The comparison uses only the date part, so the range covers whole days at
                    // both ends and the time in the input is ignored.
                    var visits = dc.EMR_Visits
                    .Where(c => c.Active == true && c.LocationID == item.LocationID && c.VisitOn.Value.Date >= doctor.from_date_search.Date && c.VisitOn.Value.Date <= doctor.to_date_search.Date)
                    .ToList();

                    foreach (var visit in visits)
                    {
                        // Only active, completed "Primary Care" invoices with a cost above zero
                        // qualify.
                        var from_where =
                            (
                                from f in dc_billing.EMR_InvoiceViews
                                where f.Active == true && f.VisitID == visit.VisitID && f.ServiceType == "Primary Care" && f.Status == "Completed" && f.TotalCost > 0
                                select f

                            ).ToList().OrderByDescending(c => c.PatientName);

                        foreach (var row in from_where)
                        {
                            // An invoice that already has an active claim item under any request
                            // is skipped, so no invoice is claimed twice.
                            var claim_row = dc.EMR_ClaimRequestItems
                                .Where(c => c.Active == true && c.InvoiceID == row.InvoiceID)
                                .FirstOrDefault();

                            if (claim_row == null)
                            {
                                // The field at index 1 of the SaveClaimRequest result is the new
                                // request's ID.
                                var claim_request_id = doctor.result_request.Split('~')[1];

                                if (claim_request_id != null && claim_request_id != "")
                                {

                                    EMR_ClaimRequestItem record = new EMR_ClaimRequestItem()
                                    {
                                        CreatedBy = RequestID,
                                        CreatedOn = DateTime.Now,
                                        Active = true,
                                        ClaimRequestItemID = System.Guid.NewGuid().ToString(),
                                        LastAction = System.Guid.NewGuid().ToString()
                                    };

                                    dc.EMR_ClaimRequestItems.InsertOnSubmit(record);

                                    record.ModifiedBy = RequestID;
                                    record.ModifiedOn = DateTime.Now;
                                    record.LastAction = System.Guid.NewGuid().ToString();

                                    record.ClaimRequestID = claim_request_id;
                                    record.InvoiceID = row.InvoiceID;
                                    record.TotalCost = row.TotalCost;

                                    // Each item is submitted at once, so later duplicate checks in
                                    // the same run see it.
                                    dc.SubmitChanges();
                                }
                            }
                        }
                    }
                }

                // The request is reloaded by the same ID so that its total can be updated.
                doctor.claim_request_record =
                  dc.EMR_ClaimRequests
                  .Where(c => c.Active == true && c.ClaimRequestID == doctor.result_request.Split('~')[1])
                  .FirstOrDefault();
                

                if (doctor.claim_request_record != null)
                {
                    var items =
                        dc.EMR_ClaimRequestItems
                        .Where(c => c.Active == true && c.ClaimRequestID == doctor.claim_request_record.ClaimRequestID);

                    // The total is recomputed from all active items on the request; for items of
                    // 100 and 250 it becomes 350, and a null sum becomes 0.
                    doctor.claim_request_record.TotalCost = items.Select(c => c.TotalCost).Sum() ?? 0;

                    dc.SubmitChanges();
                }

            }
            
           // The ID is split from the saved result again to build the return value.
           return "Success~" + doctor.result_request.Split('~')[1];
        }

    }
}
