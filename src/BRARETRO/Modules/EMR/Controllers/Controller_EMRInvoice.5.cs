/*
 * Searches active invoices in the billing data context and returns them as a JSON array string. An
 * access check runs first. Matching rows are then loaded from the invoice view and sorted by
 * patient name, descending, in memory. Each row is copied field by field into a JSON object.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMRInvoice
    {
        public static string SearchAllInvoiceJSON(string RequestID, string searchText)
        {
            // Read access is required; without it an exception is thrown before any database query
            // runs.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_BillingDataContext linq_context = new LINQ_BillingDataContext();

            // An empty search text matches every active invoice; otherwise a row matches when any
            // of the five text columns, from patient name to status, contains the text.
            List<EMR_InvoiceView> invoice_list = linq_context.EMR_InvoiceViews
                .Where(c =>
                      c.Active == true &&
                      (
                       searchText == "" ||
                       (
                        searchText != "" &&
                        (
                             c.PatientName.Contains(searchText) ||
                         c.PatientNo.Contains(searchText) ||
                         c.InvoiceNo.Contains(searchText) ||
                         c.VisitNo.Contains(searchText) ||
                         c.Status.Contains(searchText)
                        )
                       )
                      )
                 )
                 .ToList();

            // Sorting happens after ToList, so it runs in memory over the whole loaded result
            // rather than in the database query.
            invoice_list = invoice_list.OrderByDescending(c => c.PatientName).ToList();

            JArray invoice_list_json = new JArray();

            foreach (EMR_InvoiceView item in invoice_list)
            {
                JObject invoice_json = new JObject();
                invoice_json["InvoiceID"] = item.InvoiceID;
                invoice_json["PatientID"] = item.PatientID;
                invoice_json["PatientName"] = item.PatientName;
                invoice_json["PatientNo"] = item.PatientNo;
                invoice_json["InvoiceNo"] = item.InvoiceNo;
                invoice_json["InvoiceDate"] = item.InvoiceDate;
                invoice_json["Status"] = item.Status;

                invoice_json["VisitID"] = item.VisitID;
                invoice_json["VisitNo"] = item.VisitNo;

                invoice_json["TotalCost"] = item.TotalCost;
                invoice_json["DiscountPercent"] = item.DiscountPercent;
                invoice_json["TotalDiscount"] = item.TotalDiscount;
                invoice_json["Balance"] = item.Balance;

                invoice_json["CreatedOn"] = item.CreatedOn;

                invoice_list_json.Add(invoice_json);
            }

            // With no matching invoices the result is an empty JSON array.
            return invoice_list_json.ToString();
        }
    }
}
