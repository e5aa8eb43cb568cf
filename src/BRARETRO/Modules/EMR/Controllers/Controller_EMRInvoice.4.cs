/*
 * Builds a JSON array of completed, positive-cost Mobile Medical Unit invoices for one station's
 * hospital locations within a date range. It checks read access, then walks from station locations
 * to their visits, from each visit to its invoices, and from each invoice to its brand items. The
 * billing context supplies the invoice and item views, and the EMR context supplies locations,
 * visits, patient details, enrolments, claim items and the cost breakdown. Invoices already tied
 * to an active MMU claim request item are left out.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using System.Data.SqlTypes;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string do_get_MMU_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            // The station filter below reads the station id through this object's property.
            var cn = new { station_id };

            // The access check runs before either data context is created.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            var dc_billing = new LINQ_BillingDataContext();
            var dc_kiosk = new LINQ_EMRDataContext();

            var jr_rows = new JArray();
            var us_culture = new CultureInfo("en-US");

            var from_date_search = DateTime.Today;
            var to_date_search = DateTime.Today;
            // TryParseExact overwrites its out argument even on failure, so a string not in the
            // 12-hour "yyyy/MM/dd hh:mm:ss tt" form sets the bound to DateTime.MinValue.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", us_culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", us_culture, DateTimeStyles.None, out to_date_search);

            var li_stationlocations = dc_kiosk.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == cn.station_id && c.LocationType == "Hospital").ToList();
            foreach (var item in li_stationlocations)
            {
                // Both bounds compare by date only and are inclusive, so a from value of 3 PM
                // still takes in visits earlier that day.
                var li_visits = dc_kiosk.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date).ToList();
                foreach (var visit in li_visits)
                {
                    // Rows are fetched first and then sorted in memory by patient name,
                    // descending.
                    var invoices = dc_billing.EMR_InvoiceViews
                        .Where(c => c.Active == true && c.VisitID == visit.VisitID && c.Status == "Completed" && c.ClinicTypeName == "Mobile Medical Unit" && c.TotalCost > 0)
                        .ToList()
                        .OrderByDescending(c => c.PatientName);

                    // Takes the first active SSI number for the visit's patient, or null if there
                    // is none.
                    var per_ssi = dc_kiosk.EMR_PatientDetails
                        .Where(c => c.Active == true && c.PatientID == visit.PatientID)
                        .Select(c => c.PerSSINo)
                        .FirstOrDefault();
                    var eeSSN = per_ssi;

                    // The visit counts as enrolled when its time falls inside an active monthly
                    // enrolment window for that SSI; the one result applies to every invoice of
                    // the visit.
                    var enroll = dc_kiosk.EMR_Monthly_Enrolls
                        .Where(c => c.Active == true && c.EESSN == eeSSN && (visit.VisitOn >= c.From_Date && visit.VisitOn <= c.To_Date))
                        .FirstOrDefault();

                    foreach (var row in invoices)
                    {
                        // skip if already request for payment
                        var claimItem = dc_kiosk.EMR_MMU_ClaimRequestItems.FirstOrDefault(c => c.Active == true && c.InvoiceID == row.InvoiceID);
                        if (claimItem != null) continue;

                        var costCalc = dc_kiosk.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                        dynamic jo_row = new JObject();
                        jo_row.InvoiceID = row.InvoiceID;
                        jo_row.PatientID = row.PatientID;
                        jo_row.PatientName = row.PatientName;
                        // Shows the SSI number on the invoice if it has one, else the patient
                        // number.
                        jo_row.PatientNo = (string.IsNullOrEmpty(row.PerSSINo) ? row.PatientNo : row.PerSSINo);
                        jo_row.isEnroll = enroll != null ? "Enroll" : "Non-Enroll";
                        jo_row.InvoiceNo = row.InvoiceNo;
                        jo_row.InvoiceDate = row.InvoiceDate;
                        jo_row.Status = row.Status;
                        jo_row.VisitID = row.VisitID;
                        jo_row.VisitNo = row.VisitNo;
                        jo_row.DrugCost = costCalc.DrugCost;
                        jo_row.ECGCost = costCalc.ECGCost;
                        jo_row.USGCost = costCalc.USGCost;
                        jo_row.XRayCost = costCalc.XRayCost;
                        jo_row.LabCost = costCalc.LabCost;
                        jo_row.RBSCost = costCalc.RBSCost;
                        jo_row.UCGCost = costCalc.UCGCost;
                        jo_row.ConsultationFee = row.ConsultationFee;
                        // Drug cost is left out of the total while the consultation fee is added:
                        // TotalCost 500 plus fee 200 less drug cost 150 gives 550.
                        jo_row.TotalCost = (row.TotalCost + row.ConsultationFee) - costCalc.DrugCost;
                        jo_row.DiscountPercent = row.DiscountPercent;
                        jo_row.TotalDiscount = row.TotalDiscount;

                        var brandItems = dc_billing.EMR_InvoiceItemViews.Where(c => c.InvoiceID == row.InvoiceID && c.ItemType == "Brand" && c.Active == true).ToList();
                        foreach (var item2 in brandItems)
                        {
                            var orderItem = dc_billing.EMR_OrderItemViews.FirstOrDefault(c => c.ReferenceID == row.VisitID && c.ItemType == "Brand" && c.Active == true);

                            // Each brand item adds "name( dosage - days) ( qty ) , ", so the list
                            // ends with a trailing comma; null order-item fields give empty text.
                            string stringValue = item2.ItemName
                                + "( "
                                + orderItem?.DosageName
                                + " - "
                                + orderItem?.DosageDays
                                + ") ( "
                                + item2.Qty
                                + " ) , ";

                            // ItemName is only set when the invoice has brand items, so invoices
                            // with none have no ItemName property.
                            jo_row.ItemName += stringValue;
                        }
                        jo_row.Balance = row.Balance;
                        jo_row.CreatedOn = row.CreatedOn;
                        jo_row.SpecialityCodeNo = row.SpecialityCodeNo;
                        jo_row.Establishment = row.Establishment;
                        jr_rows.Add(jo_row);
                    }
                }
            }
            // JArray.ToString writes indented JSON, and gives "[]" when nothing matched.
            var jo_out = jr_rows.ToString();
            return jo_out;
        }
    }
}
