/*
 * Returns a JSON array describing the active items of one fee-for-service drug claim request,
 * oldest first, after checking the caller's read access. Items come from the EMR data context, and
 * each is enriched with speciality and establishment details from the matching active invoice in
 * the billing data context.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services.Description;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetFFSClaimRequestItem(string ffs_claim_request_id, string RequestID)
        {
            // The access check runs before any query; on refusal the caller gets plain error text
            // instead of JSON, so callers must tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";
            var linqEMR = new LINQ_EMRDataContext();
            var linqBill = new LINQ_BillingDataContext();
            // The projection copies only the listed columns, and ToList loads every item before
            // the loop starts, so the billing lookups run afterwards.
            var ffsClaimRequestItemViews = linqEMR.EMR_FeeForServiceDrugClaimItemViews
                                .Where(c => c.Active == true && c.FeeForServiceID == ffs_claim_request_id)
                                .OrderBy(c => c.CreatedOn)
                                .Select(c => new EMR_FeeForServiceDrugClaimItemView()
                                {
                                    FeeForServiceID = c.FeeForServiceID,
                                    FeeForServiceItemID = c.FeeForServiceItemID,
                                    InvoiceNo = c.InvoiceNo,
                                    InvoiceDate = c.InvoiceDate,
                                    PerSSINo = c.PerSSINo,
                                    PatientName = c.PatientName,
                                    PatientNo = c.PatientNo,
                                    CreatedByCode = c.CreatedByCode,
                                    TotalCost = c.TotalCost,
                                }).ToList();

            dynamic responses = new JArray();
            foreach (var row in ffsClaimRequestItemViews)
            {
                dynamic response = new JObject();
                // One billing query runs per item; if several active invoices share the number,
                // the first one returned is used.
                var inv = linqBill.EMR_InvoiceViews.Where(i => i.Active == true && i.InvoiceNo == row.InvoiceNo).FirstOrDefault();
                response.FeeForServiceID = row.FeeForServiceID;
                response.FeeForServiceItemID = row.FeeForServiceItemID;
                response.InvoiceNo = row.InvoiceNo;
                response.InvoiceDate = row.InvoiceDate;
                // When PerSSINo is null or "", the patient number is sent in the same PerSSINo
                // field instead.
                response.PerSSINo = (row.PerSSINo != null && row.PerSSINo != "") ? row.PerSSINo : row.PatientNo;
                response.TotalCost = row.TotalCost;
                response.PatientName = row.PatientName;
                response.CreatedByCode = row.CreatedByCode;
                response.SpecialityCodeNo = inv.SpecialityCodeNo;
                response.Establishment = inv.Establishment;
                responses.Add(response);
            }
            // If no active items match, this returns "[]".
            return responses.ToString();
        }
    }
}
