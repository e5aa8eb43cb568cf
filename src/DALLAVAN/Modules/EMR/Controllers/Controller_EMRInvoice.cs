/*
 * Lists unclaimed drug invoices for a station's hospital locations as a JSON array string. After a
 * read-access check, it walks each active hospital location of the station, then each active visit
 * whose date falls in the range, then each completed drug invoice with a positive total for that
 * visit. Each invoice that has no active fee-for-service drug claim is priced again with a stored
 * procedure and kept only when that drug cost is above zero.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string do_get_ffs_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            // check access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_BillingDataContext ctx_billing = new LINQ_BillingDataContext();
            LINQ_EMRDataContext ctx = new LINQ_EMRDataContext();
            CultureInfo provider = new CultureInfo("en-US");

            // If parsing fails, TryParseExact sets the out value to DateTime.MinValue and discards
            // this default. A bad from_date therefore sets no lower bound, and a bad to_date
            // matches no visits.
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // The format needs a 12-hour clock with an AM/PM marker. Only the date part is used
            // later, so the time of day has no effect on the range.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out to_date_search);
            dynamic jsonArray = new JArray();

            var location = ctx.EMR_StationLocationViews.Where(x => x.Active == true && x.StationID == station_id && x.LocationType == "Hospital").ToList();

            foreach (var item in location)
            {
                // Both ends compare whole dates, so the range includes every visit on the first
                // and last day.
                var visits = ctx.EMR_Visits.Where(x => x.Active == true && x.LocationID == item.LocationID && x.VisitOn.Value.Date >= from_date_search.Date && x.VisitOn.Value.Date <= to_date_search.Date).ToList();
                foreach (var visit in visits)
                {
                    // Invoices are loaded first and then sorted in memory. The descending
                    // patient-name order holds only within one visit.
                    var inv = (from row in ctx_billing.EMR_InvoiceViews.Where(x => x.Active == true && x.InvoiceType == "Drug" && x.VisitID == visit.VisitID && x.Status == "Completed" && x.TotalCost > (decimal?)0).ToList()
                               orderby row.PatientName descending
                               select row);
                    foreach (var row in inv)
                    {
                        // An active claim row for the invoice means it is already claimed, so the
                        // invoice is left out.
                        var fc = ctx.EMR_FeeForServiceItemDrugClaims.Where(x => x.Active == true && x.InvoiceID == row.InvoiceID).FirstOrDefault();
                        if (fc == null)
                        {
                            var canClaim = ctx.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                            dynamic jsonObject_item = new JObject();
                            jsonObject_item.InvoiceID = row.InvoiceID;
                            jsonObject_item.PatientID = row.PatientID;
                            jsonObject_item.PatientName = row.PatientName;
                            // The PerSSINo value is used as the patient number when it is
                            // non-empty; otherwise PatientNo is used.
                            jsonObject_item.PatientNo = row.PerSSINo != null && row.PerSSINo != "" ? row.PerSSINo : row.PatientNo;
                            jsonObject_item.InvoiceNo = row.InvoiceNo;
                            jsonObject_item.InvoiceDate = row.InvoiceDate;
                            jsonObject_item.Status = row.Status;
                            jsonObject_item.VisitID = row.VisitID;
                            jsonObject_item.VisitNo = row.VisitNo;
                            // The invoice's own TotalCost is replaced by the drug cost from the
                            // stored procedure, and the filter below tests this value.
                            jsonObject_item.TotalCost = canClaim.DrugCost;
                            jsonObject_item.DiscountPercent = row.DiscountPercent;
                            jsonObject_item.TotalDiscount = row.TotalDiscount;
                            jsonObject_item.Balance = row.Balance;
                            jsonObject_item.CreatedOn = row.CreatedOn;
                            jsonObject_item.SpecialityCodeNo = row.SpecialityCodeNo;
                            jsonObject_item.Establishment = row.Establishment;
                            if (jsonObject_item.TotalCost > 0)
                            {
                                jsonArray.Add(jsonObject_item);
                            }
                        }
                    }
                }
            }

            string vJson = jsonArray.ToString();
            return vJson;
        }
    }
   
}
