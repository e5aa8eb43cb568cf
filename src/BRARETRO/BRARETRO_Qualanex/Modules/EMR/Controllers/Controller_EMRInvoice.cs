/*
 * Builds a JSON array of active service invoices for the caller's stations, filtered by one date
 * or a date range plus an optional text match, ordered by invoice number descending. The method
 * checks read access, parses the dates, queries the invoice view through the LINQ data context,
 * then copies selected columns of each row into a JObject.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetAllServiceInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            // Access is checked before any database work, so a denied caller never triggers a
            // query.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_BillingDataContext lq = new LINQ_BillingDataContext();
            CultureInfo enUS = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // When parsing fails, the out variable is set to DateTime.MinValue, which replaces the
            // Today default; the input must match yyyy-MM-dd exactly.
            _ = DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out from_date_search);
            _ = DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out to_date_search);

            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);

            // search_period must be exactly "true" (inclusive range) or "false" (single day on
            // from_date); any other value matches no rows. A first station location of "SSBHO"
            // disables the location filter, and an empty searchText skips the text match.
            var P = lq.EMR_InvoiceViews.Where(c => c.Active == true
            && c.InvoiceType == "Service" && (Location[0] == "SSBHO" || Location.Contains(c.EMRLocationID))
            && ((search_period == "true" && c.InvoiceDate.Value.Date >= from_date_search.Date && c.InvoiceDate.Value.Date <= to_date_search.Date)
                || (search_period == "false" && c.InvoiceDate.Value.Date == from_date_search.Date))
            && (searchText == "" || (searchText != "" && (c.PatientName.Contains(searchText) ||
                    c.PatientNo.Contains(searchText) || c.VisitNo.Contains(searchText) ||
                    c.InvoiceNo.Contains(searchText)))
                   )).OrderByDescending(c => c.InvoiceNo).ToList();

            dynamic jsons = new Newtonsoft.Json.Linq.JArray();
            foreach (var j in P)
            {
                dynamic json = new Newtonsoft.Json.Linq.JObject();
                json.InvoiceID = j.InvoiceID;
                json.PatientID = j.PatientID;
                json.PatientName = j.PatientName;
                json.FirstName = j.FirstName;
                json.PatientNo = j.PatientNo;
                json.InvoiceNo = j.InvoiceNo;
                json.InvoiceDate = j.InvoiceDate;
                json.Status = j.Status;
                json.VisitID = j.VisitID;
                json.VisitNo = j.VisitNo;
                json.TotalCost = j.TotalCost;
                json.DiscountPercent = j.DiscountPercent;
                json.TotalDiscount = j.TotalDiscount;
                json.Balance = j.Balance;
                json.CreatedOn = j.CreatedOn;

                jsons.Add(json);
            }
            // With no matching rows this returns an empty JSON array, "[]".
            return jsons.ToString();
        }
    }
}
