/*
 * Returns active drug invoices as a JSON array string after checking read access for the request.
 * The request ID drives both the access check and the station-location lookup that limits which
 * invoices are visible. Rows are then filtered by a single day or a date range and by optional
 * free text.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetAllDrugInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            // The read check runs before any database work, so a caller without access gets an
            // exception and no query is made.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            EMR.LINQs.LINQ_BillingDataContext db = new EMR.LINQs.LINQ_BillingDataContext();

            System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must be yyyy-MM-dd. An unparseable value yields DateTime.MinValue, so a bad
            // from_date in a period search matches every invoice up to to_date.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, System.Globalization.DateTimeStyles.None, out to_date_search);

            List<string> Location = EMR.Controllers.Controller_EMR_Station.GetStationLocation(RequestID);

            // A first location of "SSBHO" skips the location filter. search_period "true" matches
            // the inclusive range from_date..to_date, and "false" matches only from_date's day.
            // Any other value matches nothing. An empty searchText skips the text filter;
            // otherwise it matches as a substring of name, patient, visit or invoice number. Rows
            // are sorted by InvoiceNo as a string, descending.
            var patients = db.EMR_InvoiceViews.Where(c => c.Active == true
                            && c.InvoiceType == "Drug"
                            && (Location[0] == "SSBHO" || Location.Contains(c.EMRLocationID))
                            // filter
                            && ((search_period == "true" && c.InvoiceDate.Value.Date >= from_date_search.Date && c.InvoiceDate.Value.Date <= to_date_search.Date)
                                    || (search_period == "false" && c.InvoiceDate.Value.Date == from_date_search.Date))
                            && (searchText == "" || searchText != "" && (c.PatientName.Contains(searchText)
                                                                                || c.PatientNo.Contains(searchText)
                                                                                || c.VisitNo.Contains(searchText)
                                                                                || c.InvoiceNo.Contains(searchText)))).OrderByDescending(c => c.InvoiceNo).ToList();

            // Each row is copied field by field into a JObject so only these fields reach the
            // client.
            var result_item = new JArray();
            foreach (var item in patients)
            {
                dynamic jsonObj = new JObject();
                jsonObj.InvoiceID = item.InvoiceID;
                jsonObj.PatientID = item.PatientID;
                jsonObj.PatientName = item.PatientName;
                jsonObj.FirstName = item.FirstName;
                jsonObj.PatientNo = item.PatientNo;
                jsonObj.InvoiceNo = item.InvoiceNo;
                jsonObj.InvoiceDate = item.InvoiceDate;
                jsonObj.Status = item.Status;
                jsonObj.VisitID = item.VisitID;
                jsonObj.VisitNo = item.VisitNo;
                jsonObj.TotalCost = item.TotalCost;
                jsonObj.DiscountPercent = item.DiscountPercent;
                jsonObj.TotalDiscount = item.TotalDiscount;
                jsonObj.Balance = item.Balance;
                jsonObj.CreatedOn = item.CreatedOn;
                result_item.Add(jsonObj);
            }
            // ToString() returns the array as indented JSON text.
            return result_item.ToString();
        }
    }
}
