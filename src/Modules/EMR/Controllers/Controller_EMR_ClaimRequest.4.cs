/*
 * Builds an outpatient fee-for-service claim for one station over a date range and sends it to the
 * core claim API. It first saves a new claim header through SaveOPDClaimRequest, whose
 * '~'-separated result holds the claim ID at index 1 and an upload ID at index 2. It then walks
 * the station's hospital locations, their primary-care visits and each visit's completed,
 * positive-cost service invoices. For each invoice that has no active line item yet, it adds one.
 * Finally it writes the sum of the items onto the header and uploads.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadOPDClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            // Access is checked before any header is saved or any data is read.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var dB = new LINQs.LINQ_BillingDataContext();
            var db = new LINQs.LINQ_EMRDataContext();

            // Every later step reads this result by splitting on '~'; a result with fewer parts
            // makes the indexing throw.
            var result_request = SaveOPDClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", "", "", RequestID);

            var cultureinfo = new System.Globalization.CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            // The format uses a 12-hour clock with an AM/PM marker; when parsing fails, the out
            // value becomes DateTime.MinValue.
            _ = DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", cultureinfo,
                               System.Globalization.DateTimeStyles.None, out from_date_search);
            _ = DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", cultureinfo,
                               System.Globalization.DateTimeStyles.None, out to_date_search);

            var locations = db.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();

            foreach (var item in locations)
            {
                var visits = db.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID
                    && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date
                    && c.ServiceType == "Primary Care")
                    .ToList();

                foreach (var visit in visits)
                {
                    // Ordering happens in memory after ToList and only changes the order in which
                    // items are inserted.
                    var rows = dB.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit.VisitID
                        && c.InvoiceType == "Service" && c.Status == "Completed" && c.TotalCost > 0)
                        .ToList().OrderByDescending(c => c.PatientName);

                    foreach (var row in rows)
                    {
                        // An invoice with an active item in any claim is skipped, so re-running
                        // over the same range does not add it twice.
                        var opds = db.EMR_FeeForService_OPDItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();

                        if (opds == null)
                        {
                            // The stored procedure's drug cost is taken out of the invoice total
                            // below.
                            var dv = db.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();

                            var bcc = result_request.Split('~')[1];

                            if (bcc != null && bcc != "")
                            {

                                var mc6 = new LINQs.EMR_FeeForService_OPDItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    FeeForServiceItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                db.EMR_FeeForService_OPDItems.InsertOnSubmit(mc6);
                                mc6.ModifiedBy = RequestID;
                                mc6.ModifiedOn = DateTime.Now;
                                mc6.LastAction = Guid.NewGuid().ToString();
                                mc6.FeeForServiceID = bcc;
                                mc6.InvoiceID = row.InvoiceID;
                                // For example, a total of 500 with a drug cost of 120 and a
                                // consultation fee of 100 gives 480.
                                mc6.TotalCost = row.TotalCost - dv.DrugCost + row.ConsultationFee;
                                // Each item is submitted on its own, so items saved before a
                                // failure stay saved.
                                db.SubmitChanges();
                            }
                        }
                    }
                }
            }

            var OPD_claim_request_record = db.EMR_FeeForService_OPDs.Where(c => c.Active == true && c.FeeForServiceID == result_request.Split('~')[1])
                .FirstOrDefault();

            decimal? value_;
            if (OPD_claim_request_record != null)
            {
                // With no matching items the SQL sum comes back null, so it is replaced by zero.
                value_ = db.EMR_FeeForService_OPDItems.Where(c => c.Active == true && c.FeeForServiceID == OPD_claim_request_record.FeeForServiceID)
                    .Select(c => c.TotalCost)
                    .Sum();
                value_ = value_ ?? 0;
                OPD_claim_request_record.TotalCost = value_;

                db.SubmitChanges();
            }

            var id = result_request.Split('~')[2];

            // The upload uses the third field of the save result, not the claim ID.
            Controller_ClaimAPI.UploadfeeForServicetoCore(id);

            return "Success~" + result_request.Split('~')[1];
        }
    }
}
