/*
 * Returns invoice line items for a date range as a JSON array string: it checks read access, runs
 * a billing report query and copies each result row's fields into a JSON object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Transactions;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using static BRARETRO.Modules.EMR.Controllers.Controller_EMRInvoice;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string GetAllInvoiceItemJSON(string RequestID, string from_date, string to_date,string search_period, string station_id)
        {
            // The request needs read rights on the program named by AccessProgramCode, or an
            // exception stops the method before any database work.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }


            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            DateTime startDate = DateTime.Today;
            DateTime endDate = DateTime.Today;
            CultureInfo enUS = new CultureInfo("en-US");
            // On failure TryParseExact leaves the out value at DateTime.MinValue, so the fallback
            // resets it, and a blank or differently formatted date becomes today.
            if (!DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out startDate)) startDate = DateTime.Today;
            if (!DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, DateTimeStyles.None, out endDate)) endDate = DateTime.Today;

            // ToList runs the whole query before the loop, and the other arguments pass through
            // unchanged.
            List<Report_Invoice_Item_DetailResult> reports = db.Report_Invoice_Item_Detail(startDate, endDate, search_period, station_id, RequestID).ToList();
            // Declared dynamic so the loop can set properties by name on each JObject.
            dynamic emrinvoice = new JArray();

            foreach(Report_Invoice_Item_DetailResult t in reports)
            {
                dynamic item = new JObject();
                item.InvoiceID = t.InvoiceID;
                item.InvoiceItemID = t.InvoiceItemID;
                item.PatientName = t.PatientName;
                item.PatientNo = t.PatientNo;
                item.PerSSINo = t.PerSSINo;
                item.InvoiceNo = t.InvoiceNo;
                item.InvoiceDate = t.InvoiceDate;
                item.ItemName = t.ItemName;
                item.UomLabel = t.UomLabel;
                item.VisitNo = t.VisitNo;
                item.Qty = t.Qty;
                item.LocationName = t.LocationName;
                item.StationName = t.StationName;
                item.VisitNo = t.VisitNo;
                item.VisitOn = t.VisitOn;
                item.TotalCost = t.TotalCost;
                emrinvoice.Add(item);
            }
         

            // JToken.ToString gives indented JSON, and no matching rows gives an empty array.
            return emrinvoice.ToString();
        }
    }
}
