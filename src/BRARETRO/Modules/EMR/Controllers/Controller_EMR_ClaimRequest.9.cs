/*
 * Builds a capitation OG OPD claim request for one station and date range and fills it with line
 * items. It checks read access, creates the request header through SaveCapOGOPDClaimRequest, then
 * walks the station's active hospital locations, their non-primary-care visits in the range, and
 * each visit's completed service invoices. Each invoice not yet on an active item becomes one
 * item, saved at once. Finally the header's TotalCost is set to the sum of its active items, and
 * the caller gets "Success~" plus the request ID.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.SessionState;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadCapOGOPDClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        { 
            string result_request = "";
            DateTime from_date_search;
            DateTime to_date_search;
            EMR_Capitation_OG_OPD OG_OPD_claim_request_record = null;
            // The check uses "read" access for the caller's RequestID, and nothing is created or
            // changed when it fails.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                { throw new Exception("No Access."); }
            }
            // Three separate contexts are used: billing for invoices, EMR for locations, visits
            // and claim records, and master for the clinic fee.
            LINQ_BillingDataContext blDB = new LINQ_BillingDataContext();
            LINQ_EMRDataContext emrDB = new LINQ_EMRDataContext();
            LINQ_MasterDataContext mstDB = new LINQ_MasterDataContext();
            // The request ID is taken from the second '~'-separated part of the returned string,
            // here and at every later Split('~')[1].
            result_request = SaveCapOGOPDClaimRequest(
                "", 
                RequestID, 
                request_on,
                station_id,
                "", 
                from_date, 
                to_date, 
                "New", 
                "0", 
                "",
                "",
                RequestID
                );
            var culture = new CultureInfo("en-US");
            from_date_search = DateTime.Today;
            to_date_search = DateTime.Today;
            // The out argument replaces the DateTime.Today default whether or not parsing
            // succeeds, and a failed parse leaves DateTime.MinValue. Input must match the en-US
            // pattern, with a 12-hour clock and an AM/PM marker.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt",
                    culture,
                    DateTimeStyles.None,
                    out from_date_search
                );
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt",
                    culture,
                    DateTimeStyles.None,
                    out to_date_search
                );

            var StationLocations = emrDB.EMR_StationLocationViews
                .Where(c =>
                    c.Active == true &&
                    c.StationID == station_id &&
                    c.LocationType == "Hospital"
                ).ToList();
            foreach (var item in StationLocations)
            {


                // Only the date part is compared, so the range includes every visit on both end
                // days, whatever the time.
                var Visits = emrDB.EMR_Visits
                    .Where(c =>
                        (
                            c.Active == true &&
                            c.LocationID == item.LocationID &&
                            c.VisitOn.Value.Date >= from_date_search.Date &&
                            c.VisitOn.Value.Date <= to_date_search.Date
                        )
                        && 
                        (
                            c.ServiceType != "Primary Care"
                        )
                    )
                    .ToList();
                foreach (var visit in Visits)
                {

                    // The ordering by descending patient name runs in memory after ToList and sets
                    // the order in which items are inserted.
                    var invoices = blDB.EMR_InvoiceViews
                    .Where(c =>
                        c.Active == true &&
                        c.VisitID == visit.VisitID &&
                        c.InvoiceType == "Service" &&
                        c.Status == "Completed" &&
                        c.TotalCost > 0
                    )
                    .ToList()
                    .OrderByDescending(c => c.PatientName);
                    foreach (var row in invoices)
                    {
                        // An invoice already on any active item, including one from an earlier
                        // request, is skipped, so running this again for an overlapping range adds
                        // no duplicate lines.
                        EMR_Capitation_OG_OPDItem checkLine_CL = emrDB.EMR_Capitation_OG_OPDItems.Where(c =>
                            c.Active == true &&
                            c.InvoiceID == row.InvoiceID
                        ).FirstOrDefault();

                        if (checkLine_CL == null)
                        {
                            var discount = emrDB.spCalculateCostByType(
                                    row.InvoiceNo
                                )
                                .FirstOrDefault();
                            // Add New Line
                            // result 1 is ResultID
                            var result_request1 = result_request.Split('~')[1];
                            // This needs an active clinic type named "Capitation" with a non-null
                            // OGOPDFee. Otherwise FirstOrDefault gives null and .Value throws.
                            var ogopd_fee = mstDB.Mst_ClinicTypes
                                        .Where(
                                            c => 
                                            c.Active == true && 
                                            c.ClinicTypeName == "Capitation"
                                        )
                                        .Select(c => 
                                            c.OGOPDFee
                                        ).FirstOrDefault().Value; 
                            // Items are added only when the header save returned a non-empty ID.
                            if (result_request1 != null && result_request1 != "")
                            {
                                var item2 = new EMR_Capitation_OG_OPDItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    CapOGOPDItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                // The remaining fields are set after InsertOnSubmit but before
                                // SubmitChanges, so they are part of the same insert.
                                emrDB.EMR_Capitation_OG_OPDItems.InsertOnSubmit(item2);

                                item2.ModifiedBy = RequestID;
                                item2.ModifiedOn = DateTime.Now;
                                item2.LastAction = Guid.NewGuid().ToString();
                                item2.CapOGOPDID = result_request1;

                                item2.InvoiceID = row.InvoiceID;

                                // Drug cost is subtracted and the fee is added except for
                                // childbirth visits. For example, 1000 total, 200 drugs and a 50
                                // fee gives 850, or 800 for childbirth.
                                item2.TotalCost = row.TotalCost - discount.DrugCost + ((visit.ProcedureType == "Childbirth") ? 0 : ogopd_fee);
                                // Saving after each item lets the duplicate check at the top of
                                // the loop find lines added earlier in this run.
                                emrDB.SubmitChanges();
                            }
                        }
                        
                    }

                }
                    

            }



            OG_OPD_claim_request_record = emrDB.EMR_Capitation_OG_OPDs.Where(c =>
                        c.Active == true &&
                        c.CapOGOPDID == result_request.Split('~')[1]
                    )
                    .FirstOrDefault();
                if (OG_OPD_claim_request_record != null)
                {
                    // The total is summed over all active items of this request. When there are
                    // none, the nullable sum is null and ?? turns it into 0.
                    OG_OPD_claim_request_record.TotalCost = emrDB.EMR_Capitation_OG_OPDItems
                    .Where(c =>
                            c.Active == true &&
                            c.CapOGOPDID == OG_OPD_claim_request_record.CapOGOPDID
                        )
                        .Select(c => c.TotalCost)
                        .Sum()
                        ?? 0;
                    emrDB.SubmitChanges();
                }
            return "Success~" + result_request.Split('~')[1];

        }
    }
}
