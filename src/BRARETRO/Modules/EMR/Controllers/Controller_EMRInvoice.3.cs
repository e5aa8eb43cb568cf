/*
 * Builds a JSON array of fee-for-service outpatient invoice rows for one station's hospital
 * locations within a date range, after checking read access for the caller. Locations, visits,
 * fee-for-service items and the cost breakdown procedure come from the EMR data context, while
 * invoices come from the billing context. For each location it walks the Primary Care visits in
 * range, then each completed Service invoice with a positive total. Invoices that already have an
 * active fee-for-service item are skipped, and the rest are expanded with per-category costs.
 * Returns "[]" when nothing matches.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        #region Invoice            
        public static string do_get_FFS_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            #region check access
            // Runs before any database context is created, so a caller without read access gets an
            // exception and no queries run.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");
            #endregion

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
            #region Search Date
            CultureInfo cultureinfo = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // "hh" with "tt" expects a 12-hour clock with AM/PM, for example "2024/03/01 09:15:00
            // AM". On a parse failure the out value becomes DateTime.MinValue and overwrites the
            // Today default. A bad from_date therefore leaves no lower bound, and a bad to_date
            // makes the range match no visits.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", cultureinfo, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", cultureinfo, DateTimeStyles.None, out to_date_search);
            #endregion
            JArray result = new JArray();

            List<EMR_StationLocationView> location_list = db_emr.EMR_StationLocationViews.Where(c =>
                                                              c.Active == true
                                                              && c.StationID == station_id
                                                              && c.LocationType == "Hospital"
                                                          ).ToList();
            foreach (var item in location_list)
            {
                // Only the date parts are compared, so both the from day and the to day are
                // included whatever their times.
                List<EMR_Visit> visit_list = db_emr.EMR_Visits.Where(c =>
                                                              c.Active == true
                                                              && c.LocationID == item.LocationID
                                                              && c.VisitOn.Value.Date >= from_date_search.Date
                                                              && c.VisitOn.Value.Date <= to_date_search.Date
                                                              && c.ServiceType == "Primary Care"
                                                          ).ToList();
                foreach (var visit in visit_list)
                {
                    #region FFS_OPD
                    // The ordering runs in memory after ToList and only within one visit, so the
                    // overall result is grouped by location, then by visit.
                    var row_list = db.EMR_InvoiceViews.Where(c =>
                                                                   c.Active == true
                                                                   && c.InvoiceType == "Service"
                                                                   && c.VisitID == visit.VisitID
                                                                   && c.Status == "Completed"
                                                                   && c.TotalCost > 0
                                                               ).ToList().OrderByDescending(c => c.PatientName);
                    foreach (var row in row_list)
                    {
                        // A non-null item means this invoice already has an active fee-for-service
                        // outpatient record, so only invoices without one are listed.
                        EMR_FeeForService_OPDItem ffs_item = db_emr.EMR_FeeForService_OPDItems.Where(c => c.Active == true
                                                                                              && c.InvoiceID == row.InvoiceID
                                                                                          ).FirstOrDefault();
                        if (ffs_item == null)
                        {
                            // Only the first row of the procedure result, looked up by invoice
                            // number, supplies the category costs.
                            spCalculateCostByTypeResult cal = db_emr.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();

                            dynamic row_temp = new JObject();
                            row_temp.InvoiceID = row.InvoiceID;
                            row_temp.PatientID = row.PatientID;
                            row_temp.PatientName = row.PatientName;
                            // Uses PerSSINo when it is neither null nor empty, and otherwise falls
                            // back to the patient number.
                            row_temp.PatientNo = row.PerSSINo != null && row.PerSSINo != "" ? row.PerSSINo : row.PatientNo;
                            row_temp.InvoiceNo = row.InvoiceNo;
                            row_temp.InvoiceDate = row.InvoiceDate;
                            row_temp.Status = row.Status;
                            row_temp.VisitID = row.VisitID;
                            row_temp.VisitNo = row.VisitNo;

                            row_temp.ECGCost = cal.ECGCost;
                            row_temp.USGCost = cal.USGCost;
                            row_temp.XRayCost = cal.XRayCost;
                            row_temp.LabCost = cal.LabCost;
                            row_temp.RBSCost = cal.RBSCost;
                            row_temp.ConsultationFee = row.ConsultationFee;

                            // The total is recomputed from the procedure's five category costs
                            // plus the invoice's consultation fee, not taken from the view's
                            // TotalCost. For example, ECG 100, USG 0, X-ray 250, Lab 300, RBS 50
                            // and a fee of 200 give 900.
                            row_temp.TotalCost = row_temp.ECGCost + row_temp.USGCost + row_temp.XRayCost + row_temp.LabCost + row_temp.RBSCost + row.ConsultationFee;
                            row_temp.DiscountPercent = row.DiscountPercent;
                            row_temp.TotalDiscount = row.TotalDiscount;
                            row_temp.Balance = row.Balance;
                            row_temp.CreatedOn = row.CreatedOn;
                            row_temp.SpecialityCodeNo = row.SpecialityCodeNo;
                            row_temp.Establishment = row.Establishment;

                            result.Add(row_temp);
                        }
                    }
                    #endregion
                }
            }

            // Serializes the whole array with JArray's default formatting.
            string responseString = result.ToString();
            return responseString;
        }
        #endregion
        
    }
}
