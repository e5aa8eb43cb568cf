using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Configuration;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        static string AccessProgramCode = "emr_invoice";
        #region "Invoice"

        #region "Lab Invoice by Clinic"


        /// <summary>
        /// Retrieves a list of unsent lab invoices for a specific clinic and date range.
        /// </summary>
        /// <param name="station_id">The station ID to filter invoices by clinic location.</param>
        /// <param name="from_date">The start date for the search (format: "yyyy/MM/dd hh:mm:ss tt").</param>
        /// <param name="to_date">The end date for the search (format: "yyyy/MM/dd hh:mm:ss tt").</param>
        /// <param name="RequestID">The request ID for authentication and access control.</param>
        /// <returns>A JSON string containing the list of unsent lab invoices with patient and visit details.</returns>
        /// <exception cref="Exception">Thrown when the user lacks read access to the program.</exception>
        public static string do_get_lab_invoice_byClinicJSON(string station_id, string from_date, string to_date, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            var linq_bill = new LINQ_BillingDataContext();
            var db = new LINQ_EMRDataContext();
            var format = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", format, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", format, DateTimeStyles.None, out to_date_search);
            dynamic items = new JArray();

            //Finding by Clinic and Date
            var locations = db.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();
            foreach (var item in locations)
            {
                var visits = db.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date).ToList();
                foreach (var visit in visits)
                {

                    //Getting Invoices
                    foreach (var row in linq_bill.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit.VisitID && c.Status == "Completed" && c.TotalCost > 0).ToList().OrderBy(c => c.PatientName))
                    {
                        var claim = db.EMR_LabClaimItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();
                        if (claim == null)
                        {
                            //Calculate Lab Cost
                            var cost_data = db.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                            //Prepare Item
                            dynamic json_item = new JObject();
                            json_item.InvoiceID = row.InvoiceID;
                            json_item.PatientID = row.PatientID;
                            json_item.PatientName = row.PatientName;
                            json_item.PatientNo = row.PerSSINo != null && row.PerSSINo != "" ? row.PerSSINo : row.PatientNo;
                            json_item.InvoiceNo = row.InvoiceNo;
                            json_item.InvoiceDate = row.InvoiceDate;
                            json_item.Status = row.Status;
                            json_item.VisitID = row.VisitID;
                            json_item.VisitNo = row.VisitNo;
                            json_item.TotalCost = cost_data.LabCost;
                            json_item.DiscountPercent = row.DiscountPercent;
                            json_item.TotalDiscount = row.TotalDiscount;
                            json_item.Balance = row.Balance;
                            json_item.CreatedOn = row.CreatedOn;
                            json_item.SpecialityCodeNo = row.SpecialityCodeNo;
                            json_item.Establishment = row.Establishment;
                            items.Add(json_item);
                        }
                    }

                }
            }
            return items.ToString();
        }
        #endregion

        #endregion
    }

}
