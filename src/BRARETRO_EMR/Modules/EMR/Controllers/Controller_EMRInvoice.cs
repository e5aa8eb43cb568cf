/*
 * Builds a JSON array string of the invoices the caller may see, after a read-access check. It
 * queries the active invoice view, keeps only the caller's station locations unless the first
 * location is "SSBHO", and filters by date and optional search text. Rows come back newest invoice
 * number first, each copied field by field into a JObject.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System;
using System.Linq;
using System.Globalization;
using System.Security.Cryptography;
using System.Text.Json;
using BRARETRO.Modules.EMR.LINQs;
using System.Text.Json.Serialization;
using BRARETRO.Controllers;
using System.Data.SqlClient;
using System.Data.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetAllInvoiceJSON(string RequestID, string searchText, string from_date, string to_date, string search_date, string search_period)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var db = new LINQ_BillingDataContext();
            CultureInfo cultureinfo = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // A failed parse sets the out value to DateTime.MinValue, so the DateTime.Today
            // initial values never survive.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", cultureinfo, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", cultureinfo, DateTimeStyles.None, out to_date_search);
            // Location[0] is read below, so this list must hold at least one entry.
            List<string> Location = Controller_EMR_Station.GetStationLocation(RequestID);

            // search_period must be exactly "true" or "false", since any other value matches no
            // rows. With "false", only from_date is used and to_date is ignored. With "true", both
            // bounds are inclusive by calendar day. An empty searchText skips the text match,
            // while any other value is matched as a substring of any of the four fields.
            var list = db.EMR_InvoiceViews.Where(c => c.Active == true 
            && (Location[0] == "SSBHO" || Location.Contains(c.EMRLocationID) )//use access location to filter invoice
            && ((search_period == "true" && (c.InvoiceDate.Value.Date >= from_date_search.Date && c.InvoiceDate.Value.Date <= to_date_search.Date))
            || (search_period == "false" && (c.InvoiceDate.Value.Date == from_date_search.Date)))
            && (searchText == "" ||
            (searchText != "" &&
            (c.PatientName.Contains(searchText) || c.PatientNo.Contains(searchText) || c.VisitNo.Contains(searchText) || c.InvoiceNo.Contains(searchText)))))
            .OrderByDescending(c => c.InvoiceNo)
            .ToList();

            // Each row becomes a dynamic JObject so that properties can be set by name, and the
            // whole array is serialized with ToString.
            dynamic ja1 = new JArray();
            foreach (EMR_InvoiceView ip in list)
            {
                dynamic itemarr = new JObject();
                itemarr.InvoiceID = ip.InvoiceID;
                itemarr.PatientID = ip.PatientID;
                itemarr.PatientName = ip.PatientName;
                itemarr.FirstName = ip.FirstName;
                itemarr.PatientNo = ip.PatientNo;
                itemarr.InvoiceNo = ip.InvoiceNo;
                itemarr.InvoiceDate = ip.InvoiceDate;
                itemarr.Status = ip.Status;
                itemarr.VisitID = ip.VisitID;
                itemarr.VisitNo = ip.VisitNo;
                itemarr.TotalCost = ip.TotalCost;
                itemarr.DiscountPercent = ip.DiscountPercent;
                itemarr.TotalDiscount = ip.TotalDiscount;
                itemarr.Balance = ip.Balance;
                itemarr.CreatedOn = ip.CreatedOn;

                ja1.Add(itemarr);
            }
            return ja1.ToString();
        }
    }
}
