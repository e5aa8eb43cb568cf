/*
 * Builds a JSON array of capitation OG OPD invoice rows for one station's hospital locations over
 * a date range. After a read-access check, it loads the active hospital locations and the
 * capitation OG OPD fee, then walks from locations to their visits to completed, costed invoices.
 * Invoices that already have an active capitation OG OPD item are skipped. For every other
 * invoice, a stored procedure supplies the per-category costs, which are summed with the
 * consultation fee. The rows are returned as a serialized JSON string.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using Newtonsoft.Json;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {

        public static string do_get_Capitation_OG_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date, String RequestID)
        {
             if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            
            LINQ_EMRDataContext edb = new LINQ_EMRDataContext();
            LINQ_MasterDataContext mdb = new LINQ_MasterDataContext();
            CultureInfo enUS = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            // The format uses a 12-hour clock with an AM/PM marker. When parsing fails,
            // TryParseExact sets the out value to DateTime.MinValue, replacing the Today default.
            // A bad from_date therefore removes the lower bound, and a bad to_date matches no
            // visits.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", enUS, DateTimeStyles.None, out to_date_search);
            JArray n = new JArray();

            var locations = edb.EMR_StationLocationViews.Where(c => c.Active == true 
            && c.StationID == station_id 
            && c.LocationType == "Hospital").ToList();

            // Requires an active "Capitation" clinic type with a non-null OGOPDFee. Otherwise
            // `.Value` throws before any location is processed.
            decimal consultationFee = mdb.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeName == "Capitation").Select(c => c.OGOPDFee).FirstOrDefault().Value;

            foreach (var item in locations)
            {
                // Only the date parts are compared, so every visit on the first and last day is
                // included, whatever its time.
                var visits = edb.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID 
                && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date
                && c.ServiceType != "Primary Care").ToList();
                

                foreach (var visit in visits)
                {
                    // Copies the loop variable into a local before the query lambda captures it.
                    var visitObj = visit;

                    // ToList runs the query first, so the ordering by patient name is done in
                    // memory.
                    var res = db.EMR_InvoiceViews.Where(c => c.Active == true 
                    && c.VisitID == visitObj.VisitID 
                    && (c.ServiceType == "Birth" || c.InvoiceType == "Service") && c.Status == "Completed" && c.TotalCost > 0).ToList().OrderByDescending(c => c.PatientName);

                    foreach (var row in res)
                    {
                        var capitation_ogopd_invoice = edb.EMR_Capitation_OG_OPDItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();

                        // An invoice that already has an active capitation OG OPD item is left
                        // out, so only invoices without one are listed.
                        if (capitation_ogopd_invoice == null)
                        {
                            var getCapitationPriceList = edb.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();

                            dynamic d = new JObject();
                            d.InvoiceID = row.InvoiceID;
                            d.PatientID = row.PatientID;
                            d.PatientName = row.PatientName;
                            // The PerSSINo value is used as the patient number when present;
                            // PatientNo is the fallback.
                            d.PatientNo = (string.IsNullOrEmpty(row.PerSSINo) ? row.PatientNo : row.PerSSINo);
                            d.InvoiceNo = row.InvoiceNo;
                            d.InvoiceDate = row.InvoiceDate;
                            d.Status = row.Status;
                            d.VisitID = row.VisitID;
                            d.VisitNo = row.VisitNo;
                            d.ECGCost = getCapitationPriceList.ECGCost;
                            d.USGCost = getCapitationPriceList.USGCost;
                            d.XRayCost = getCapitationPriceList.XRayCost;
                            d.LabCost = getCapitationPriceList.LabCost;
                            d.RBSCost = getCapitationPriceList.RBSCost;
                            d.UCGCost = getCapitationPriceList.UCGCost;
                            d.OGTTCost = getCapitationPriceList.OGTTCost;
                            // Visits whose procedure type is "Childbirth" carry no consultation
                            // fee.
                            d.ConsultationFee = visit.ProcedureType == "Childbirth" ? 0 : consultationFee;
                            d.ProcedureCost = getCapitationPriceList.ProcedureCost;
                            // Adds the JSON values through dynamic operators. For example, ECG
                            // 100, Lab 200, other costs 0 and a fee of 300 give a TotalCost of
                            // 600.
                            d.TotalCost = d.ECGCost + d.USGCost + d.XRayCost + d.LabCost + d.RBSCost + d.UCGCost + d.OGTTCost + d.ProcedureCost + d.ConsultationFee;
                            d.DiscountPercent = row.DiscountPercent;
                            d.TotalDiscount = row.TotalDiscount;
                            d.Balance = row.Balance;
                            d.CreatedOn = row.CreatedOn;
                            d.SpecialityCodeNo = row.SpecialityCodeNo;
                            d.Establishment = row.Establishment;

                            n.Add(d);
                        }
                    }
                }
            }

            // Returns "[]" when no invoice qualifies.
            string res1 = n.ToString();
            return res1;
        }

    }
}
