/*
 * Builds a fee-for-service drug claim for one station and date range, and returns its id as
 * "Success~" plus that id. After an access check, it saves a new claim header, then walks the
 * station's active hospital locations, their visits in range and each visit's completed drug
 * invoices. It adds one claim item per invoice not yet claimed, priced from that invoice's brand
 * items. Finally it totals the items onto the header. Billing data is read through one data
 * context, and claim records are written through the other.
 */
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.LINQs;
namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string UploadFFSDrugClaimRequest(string station_id,string from_date,string to_date,string request_on,string RequestID)
        {
            string result = "";
            // The method stops with an exception before anything is saved when the caller lacks
            // read access to the program.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                { throw new Exception("No Access."); }
            LINQ_BillingDataContext linq_billing = new LINQ_BillingDataContext();
            LINQ_EMRDataContext linq_emr = new LINQ_EMRDataContext();
            
            // The header is saved as "New" with a zero total; the rest of the method reads its id
            // as the second '~'-separated part of the returned string.
            string result_request = SaveFFSDrugClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", "", "", RequestID);
            CultureInfo us = new CultureInfo("en-US");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Both dates must match this exact 12-hour, en-US pattern; TryParseExact replaces the
            // Today default even when parsing fails.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", us, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", us, DateTimeStyles.None, out to_date_search);
            List<EMR_StationLocationView> list_station = linq_emr.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();
            foreach (EMR_StationLocationView item in list_station)
            {
                // Only the date parts are compared, so the range is inclusive of whole days at
                // both ends.
                List<EMR_Visit> list_visit = linq_emr.EMR_Visits.Where(c => c.Active == true && c.LocationID==item.LocationID && c.VisitOn.Value.Date >=from_date_search.Date &&c.VisitOn.Value.Date<=to_date_search.Date ).ToList();
                foreach (EMR_Visit visit in list_visit)
                {
                    // Invoices with a zero or negative total are skipped, as are drafts and
                    // non-drug invoices.
                    IOrderedEnumerable<EMR_InvoiceView> list_invoice = linq_billing.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID==visit.VisitID && c.InvoiceType == "Drug" && c.Status=="Completed" && c.TotalCost>0).ToList().OrderByDescending(c=>c.PatientName);
                    foreach (var row in list_invoice)
                    {   
                        // Only lines of type "Brand" count toward the claimed cost, so this can be
                        // lower than the invoice's own TotalCost.
                        decimal? total_cost=linq_billing.EMR_InvoiceItemViews.Where(c=>c.Active==true&&c.InvoiceID==row.InvoiceID && c.ItemType=="Brand").Select(c=>c.TotalCost).Sum();
                        EMR_FeeForServiceItemDrugClaim invoice_exist = linq_emr.EMR_FeeForServiceItemDrugClaims.Where(c => c.Active == true && c.InvoiceID==row.InvoiceID).FirstOrDefault();
                        // An invoice with an active item under any claim is skipped, so repeated
                        // runs over overlapping ranges claim it only once.
                        if (invoice_exist==null)
                        {
                            string claim_request_id=result_request.Split('~')[1];
                        if (claim_request_id!=null && claim_request_id!="")
                        {
                            EMR_FeeForServiceItemDrugClaim new_row = new EMR_FeeForServiceItemDrugClaim()
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                FeeForServiceItemID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            // The row is queued before its remaining fields are set; they are
                            // still written because nothing is sent until SubmitChanges.
                            linq_emr.EMR_FeeForServiceItemDrugClaims.InsertOnSubmit(new_row);
                            new_row.ModifiedBy = RequestID;
                            new_row.ModifiedOn = DateTime.Now;
                            new_row.LastAction = Guid.NewGuid().ToString();
                            new_row.FeeForServiceID = claim_request_id;
                            new_row.InvoiceID = row.InvoiceID;
                            new_row.TotalCost=total_cost;
                            // Changes are submitted once per invoice, so each item is stored as
                            // soon as it is built.
                            linq_emr.SubmitChanges();
                        }
                        }
                        

                    }


                   


                    
                }
            }
            EMR_FeeForServiceDrugClaim claim_request_record = linq_emr.EMR_FeeForServiceDrugClaims.Where(c => c.Active == true && c.FeeForServiceID == result_request.Split('~')[1]).FirstOrDefault(); ;
            if (claim_request_record!=null)
            {                
                // The header total is recalculated from its stored items, and the ?? 0 gives zero
                // when there are none; for example, items of 120.50 and 79.50 give 200.00.
                claim_request_record.TotalCost =linq_emr.EMR_FeeForServiceItemDrugClaims.Where(c=>c.Active==true && c.FeeForServiceID==claim_request_record.FeeForServiceID).Select(c=>c.TotalCost).Sum()?? 0;
                linq_emr.SubmitChanges();
            }



            result = "Success~" + result_request.Split('~')[1];
            return result;

        }
    }
}
