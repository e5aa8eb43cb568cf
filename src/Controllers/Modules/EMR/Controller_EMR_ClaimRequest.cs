/*
 * Builds an OG/OPD fee-for-service claim for a station and date range. It first saves a new claim
 * request header, then walks the station's active hospital locations, their non-primary-care
 * visits and the completed service invoices with a positive cost. It adds one claim item per
 * invoice that has no active item yet, then sums the items into the header's TotalCost. The
 * billing, EMR and master data contexts are each opened here, and items are written one at a time
 * on the EMR context.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Web.Script.Serialization;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using Newtonsoft.Json;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadOGOPDClaimRequest( string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            LINQ_EMRDataContext linq = new LINQ_EMRDataContext();
            LINQ_MasterDataContext db_master = new LINQ_MasterDataContext();


            // The returned string is read as '~'-separated text, and its second part is used as
            // the new claim request's ID throughout.
            var result_request  = SaveFFSOGOPDClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", "", "", RequestID);
            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Both dates must match this exact US-culture pattern. If parsing fails, TryParseExact
            // sets the out value to DateTime.MinValue, not to the Today it started with.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out to_date_search);

            var clinicType = linq.EMR_StationViews.Where(c=> c.Active == true && c.StationID == station_id).Select(c=> c.ClinicTypeName).FirstOrDefault();

            var stationLocation = linq.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();
            foreach (var item in stationLocation)
            {
                // Only the date part is compared, so both range ends count as whole days.
                var visits = linq.EMR_Visits.Where(c=> c.Active == true && c.LocationID == item.LocationID && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date && c.ServiceType != "Primary Care").ToList();

                foreach (var visit in visits)
                {
                    // The sort runs in memory after ToList and only sets the order in which items
                    // are inserted.
                    var invoices = db.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit.VisitID && c.InvoiceType == "Service" && c.Status == "Completed" && c.TotalCost > 0).ToList().OrderByDescending(c=> c.PatientName);
                    foreach (var row in invoices)
                    {
                        // An invoice that already has an active item, from this run or an earlier
                        // one, is skipped, so each invoice is claimed at most once.
                        var feeForService = linq.EMR_FeeForService_OG_OPDItems.Where(c=> c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();
                        if(feeForService == null)
                        {
                            var calculateCostResults = linq.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                            var FFSID = result_request.Split('~')[1];
                            var ogopdFee = db_master.Mst_ClinicTypes.Where(c=> c.Active == true && c.ClinicTypeName == clinicType).Select(c=> c.OGOPDFee).FirstOrDefault();
                            // The fee is looked up by the station's clinic type, and Value
                            // requires that an active clinic type with that name is found.
                            var _ogopdFee = ogopdFee.Value;

                            if (FFSID != null && FFSID != "")
                            {
                                //Create FF Detail
                                var newFeeForServiceItem = new EMR_FeeForService_OG_OPDItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    FeeForServiceItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };

                                linq.EMR_FeeForService_OG_OPDItems.InsertOnSubmit(newFeeForServiceItem);
                                newFeeForServiceItem.ModifiedBy = RequestID;
                                newFeeForServiceItem.ModifiedOn = DateTime.Now;
                                newFeeForServiceItem.LastAction = Guid.NewGuid().ToString();
                                newFeeForServiceItem.FeeForServiceID = FFSID;
                                newFeeForServiceItem.InvoiceID = row.InvoiceID;
                                // The item cost is the invoice total minus the drug cost from the
                                // stored procedure. For example, 1500 − 300 = 1200 before the fee
                                // is added.
                                newFeeForServiceItem.TotalCost = row.TotalCost - calculateCostResults.DrugCost;

                                // Childbirth visits get no OG/OPD fee. Otherwise, with a fee of
                                // 200, the example item becomes 1400.
                                var alreadyClaim = visit.ProcedureType == "Childbirth" ? 0 : _ogopdFee;

                                newFeeForServiceItem.TotalCost += alreadyClaim;
                                linq.SubmitChanges();
                            }
                        }
                    }
                        
                }
            }

            // The header is reloaded by ID so its total can include every active item, including
            // ones claimed on earlier runs.
            var claim_request_record = linq.EMR_FeeForService_OG_OPDs.Where(c => c.Active == true && c.FeeForServiceID == result_request.Split('~')[1]).FirstOrDefault();

            if (claim_request_record != null)
            {
                var feeForServiceItems = linq.EMR_FeeForService_OG_OPDItems.Where(c => c.Active == true && c.FeeForServiceID == claim_request_record.FeeForServiceID).Select(c => c.TotalCost);

                var totalFeeForService = feeForServiceItems.Sum();
                // Sum over nullable costs can come back null, for instance when there are no
                // items, so the total falls back to 0.
                totalFeeForService = totalFeeForService != null ? totalFeeForService : 0;
                claim_request_record.TotalCost = totalFeeForService;
                linq.SubmitChanges();
            }

            // The caller gets the new claim request ID after "Success~".
            return "Success~" + result_request.Split('~')[1];
        }
    }

}
