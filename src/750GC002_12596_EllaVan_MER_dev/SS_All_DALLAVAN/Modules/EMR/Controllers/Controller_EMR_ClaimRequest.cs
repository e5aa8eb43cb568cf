/*
 * Builds a JSON array string of the active fee-for-service OPD items of one claim request, after a
 * read-permission check. Each item row from the EMR view is combined with per-type costs from a
 * stored procedure and with invoice details from the billing view, both looked up by the row's
 * invoice number.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetFFSOPDClaimRequestItem(string claim_request_id, string RequestID)
        {
            // Without read access the method returns a plain error message instead of JSON, so
            // callers must tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext DB = new LINQ_EMRDataContext();
            LINQ_BillingDataContext BDB = new LINQ_BillingDataContext();
            // The projection limits the fetched columns, and the ordering by CreatedOn sets the
            // order of the output array.
            var opd_list = DB.EMR_FeeForService_OPDItemViews.Where(c => c.Active == true && c.FeeForServiceID == claim_request_id).OrderBy(c => c.CreatedOn)
                .Select(c => new EMR_FeeForService_OPDItemView
                {
                    FeeForServiceID = c.FeeForServiceID,
                    FeeForServiceItemID = c.FeeForServiceItemID,
                    InvoiceNo = c.InvoiceNo,
                    InvoiceDate = c.InvoiceDate,
                    PerSSINo = c.PerSSINo,
                    PatientName = c.PatientName,
                    PatientNo = c.PatientNo,
                    CreatedByCode = c.CreatedByCode,
                    TotalCost = c.TotalCost
                }).ToList();
            dynamic opd_array = new JArray();

            foreach (var row in opd_list)
            {
                // Each row runs its own billing query, and any further active invoices with the
                // same number are ignored.
                var invoice = BDB.EMR_InvoiceViews.FirstOrDefault(i => i.Active == true && i.InvoiceNo == row.InvoiceNo);
                dynamic item = new JObject();
                // The stored procedure runs once per item, and only its first result row is used
                // for the cost fields.
                var calResult = DB.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                item.FeeForServiceID = row.FeeForServiceID;
                item.FeeForServiceItemID = row.FeeForServiceItemID;
                item.InvoiceNo = row.InvoiceNo;
                item.InvoiceDate = row.InvoiceDate;
                // An empty or null PerSSINo falls back to PatientNo, so "" with PatientNo "P1"
                // gives "P1".
                item.PerSSINo = string.IsNullOrEmpty(row.PerSSINo) ? row.PatientNo : row.PerSSINo;
                item.TotalCost = row.TotalCost;
                item.PatientName = row.PatientName;
                item.CreatedByCode = row.CreatedByCode;
                
                item.ConsultationFee = row.ConsultationFee;
                item.ECGCost = calResult.ECGCost;
                item.USGCost = calResult.USGCost;
                item.XRayCost = calResult.XRayCost;
                item.LabCost = calResult.LabCost;
                item.RBSCost = calResult.RBSCost;
                item.UCGCost = calResult.UCGCost;

                item.SpecialityCodeNo = invoice.SpecialityCodeNo;
                item.Establishment = invoice.Establishment;

                opd_array.Add(item);
            }

            // JArray.ToString() writes indented JSON.
            return opd_array.ToString();
        }
    }
}
