/*
 * Builds a JSON array of unclaimed, completed invoices with a cost above zero for a station's
 * hospital locations over a date range. After the dates are parsed and read access is checked, it
 * walks locations, then their visits in the range, then each visit's invoices. Invoices come from
 * the billing context; locations, visits, patients, enrollments and claim items come from the EMR
 * context. The patient's monthly enrollment is looked up once per visit, and when one covers the
 * visit date, drug cost is removed from the reported totals.
 */
using System;
using System.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Globalization;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static String do_get_invoice_byClinicJSON(String station_id, string from_date, string to_date, String RequestID)
        {
            DateTime from_date_search, to_date_search;
            LINQ_BillingDataContext dbBilling = new LINQ_BillingDataContext();
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

            System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
            from_date_search = DateTime.Today; 
            to_date_search = DateTime.Today;

            // Both dates use a 12-hour clock with an AM/PM designator under en-US rules, but only
            // their date parts are used later, so the time of day does not narrow the search.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt",
                enUS,
                System.Globalization.DateTimeStyles.None,
                out from_date_search);

            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt",
                enUS,
                System.Globalization.DateTimeStyles.None,
                out to_date_search);

            

            // The access check runs before any visit or invoice query, so a caller without read
            // access gets a plain Exception and no data.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            throw new Exception("No Access.");

            //loop clinic

            var arrVisit = new Newtonsoft.Json.Linq.JArray();

            // Only active locations of type Hospital for the given station are searched.
            var lstClinicLocation = (from c in dbEMR.EMR_StationLocationViews where c.Active == true && c.StationID == station_id && c.LocationType == "Hospital" select c).ToList();

            foreach (var item in lstClinicLocation)
            {
                // Comparing the Date parts makes both ends of the range inclusive whole days.
                var lstVisit = (from c in dbEMR.EMR_Visits where c.Active == true && c.LocationID == item.LocationID && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date select c).ToList();
                foreach (var visit in lstVisit)
                {

                    // Keeps drug invoices and service invoices other than Birth Service; the sort
                    // by PatientName runs in memory after ToList.
                    var lstInvoice = (from c in dbBilling.EMR_InvoiceViews
                                      where c.Active == true && (c.InvoiceType == "Drug" || (c.InvoiceType == "Service" && c.ServiceType != "Birth Service")) && c.VisitID == visit.VisitID && c.Status == "Completed" && c.TotalCost > 0
                                      select c).ToList().OrderByDescending(c => c.PatientName);

                    // Both lookups depend only on the visit, so they are done once and shared by
                    // all of its invoices.
                    var eeSSN = (from c in dbEMR.EMR_PatientDetails where c.Active == true && c.PatientID == visit.PatientID select c.PerSSINo).FirstOrDefault();
                    // An enrollment matches when the visit time falls inside its From_Date to
                    // To_Date range, with both ends inclusive.
                    var monthlyEnroll = (from c in dbEMR.EMR_Monthly_Enrolls where c.Active == true && c.EESSN == eeSSN && c.From_Date <= visit.VisitOn && c.To_Date >= visit.VisitOn select c).FirstOrDefault();

                    foreach (var row in lstInvoice)
                    {
                        // An invoice already linked to an active claim request item is left out,
                        // so only unclaimed invoices are listed.
                        var chkExist = (from c in dbEMR.EMR_ClaimRequestItems where c.Active == true && c.InvoiceID == row.InvoiceID select c).FirstOrDefault();
                        if(chkExist == null)
                        {
                            // The stored procedure breaks the invoice total down by cost type, and
                            // the first row it returns is used.
                            var calculateCost = (from c in dbEMR.spCalculateCostByType(row.InvoiceNo) select c).FirstOrDefault();
                            dynamic jsonObj = new JObject();
                            jsonObj.InvoiceID = row.InvoiceID;
                            jsonObj.PatientID = row.PatientID;
                            jsonObj.PatientName = row.PatientName;
                            // PerSSINo is preferred, and PatientNo is used when PerSSINo is null
                            // or empty.
                            jsonObj.PatientNo = (row.PerSSINo != null && row.PerSSINo != "") ? row.PerSSINo : row.PatientNo;

                            jsonObj.isEnroll = (monthlyEnroll != null) ? "Enroll" : "Non-Enroll";
                            jsonObj.InvoiceNo = row.InvoiceNo;
                            jsonObj.InvoiceDate = row.InvoiceDate;
                            jsonObj.Status = row.Status;
                            jsonObj.VisitID = row.VisitID;
                            jsonObj.VisitNo = row.VisitNo;
                            jsonObj.DrugCost = (monthlyEnroll != null) ? 0 : calculateCost.DrugCost;
                            jsonObj.ECGCost = calculateCost.ECGCost;
                            jsonObj.USGCost = calculateCost.USGCost;
                            jsonObj.XRayCost = calculateCost.XRayCost;
                            jsonObj.LabCost = calculateCost.LabCost;
                            jsonObj.RBSCost = calculateCost.RBSCost;
                            // For example, with TotalCost 500 and DrugCost 120, an enrolled
                            // patient shows TotalCost 380 and DrugCost 0, while a non-enrolled
                            // patient shows 500 and 120.
                            jsonObj.TotalCost = (monthlyEnroll != null) ? row.TotalCost - calculateCost.DrugCost : row.TotalCost;
                            jsonObj.DiscountPercent = row.DiscountPercent;
                            jsonObj.TotalDiscount = row.TotalDiscount;
                            jsonObj.Balance = row.Balance;
                            jsonObj.CreatedOn = row.CreatedOn;

                            jsonObj.SpecialityCodeNo = row.SpecialityCodeNo;
                            jsonObj.Establishment = row.Establishment;
                            arrVisit.Add(jsonObj);
                        }
                    }
                }

            }

            // JArray.ToString gives indented JSON, and "[]" when nothing matches.
            return arrVisit.ToString();
        }
    }
}
