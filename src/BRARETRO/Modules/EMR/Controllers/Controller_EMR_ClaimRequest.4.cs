/*
 * Builds a JSON array describing the active items of one MMU claim request, but only when the
 * read-permission check for the given request ID passes. Items come from the EMR claim-item view,
 * ordered by creation time. For each item, the billing invoice view supplies speciality and
 * establishment, and a cost stored procedure supplies per-test costs. The result is either JSON
 * text or a plain error sentence, so callers must tell the two apart by content.
 */
using Microsoft.SqlServer.Server;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {

        public static string GetMMUClaimRequestItem(string mmu_claim_request_id, string RequestID)
        {
            string output = "";

            // Check if user has read access
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                LINQ_EMRDataContext _db = new LINQ_EMRDataContext();
                LINQ_BillingDataContext _dbBilling = new LINQ_BillingDataContext();
                // Projecting into new EMR_MMU_ClaimRequestItemView objects and calling ToList runs
                // the query once, so the loop below works on materialized rows while it issues its
                // own per-item queries.
                var query = _db.EMR_MMU_ClaimRequestItemViews
                        .Where(c => c.Active == true && c.MMU_ClaimRequestID == mmu_claim_request_id)
                        .OrderBy(c => c.CreatedOn)
                        .Select(c => new EMR_MMU_ClaimRequestItemView
                        {
                            MMU_ClaimRequestID = c.MMU_ClaimRequestID,
                            MMU_ClaimRequestItemID = c.MMU_ClaimRequestItemID,
                            InvoiceNo = c.InvoiceNo,
                            InvoiceDate = c.InvoiceDate,
                            PerSSINo = c.PerSSINo,
                            PatientName = c.PatientName,
                            PatientNo = c.PatientNo,
                            CreatedByCode = c.CreatedByCode,
                            TotalCost = c.TotalCost,
                            ConsultationFee = c.ConsultationFee
                        })
                        .ToList();

       
                dynamic jsList = new Newtonsoft.Json.Linq.JArray();

                foreach (var row in query)
                {
                    // One billing lookup per item; if several active invoice rows share the
                    // number, FirstOrDefault takes whichever row the database returns first.
                    var invoiceRow = _dbBilling.EMR_InvoiceViews
                       .Where(i => i.Active == true && i.InvoiceNo == row.InvoiceNo)
                       .FirstOrDefault();
                    dynamic jsItem = new Newtonsoft.Json.Linq.JObject();

                    // The stored procedure runs once per invoice, and only its first result row
                    // feeds the test-cost fields below.
                    var invoiceCost = _db.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();

                    jsItem.MMU_ClaimRequestID = row.MMU_ClaimRequestID;
                    jsItem.MMU_ClaimRequestItemID = row.MMU_ClaimRequestItemID;
                    jsItem.InvoiceNo = row.InvoiceNo;
                    jsItem.InvoiceDate = row.InvoiceDate;
                    // An empty or null PerSSINo falls back to PatientNo, e.g. PerSSINo "" with
                    // PatientNo P1 outputs P1.
                    jsItem.PerSSINo = (row.PerSSINo != null && row.PerSSINo != "") ? row.PerSSINo : row.PatientNo;
                    jsItem.SpecialityCodeNo = invoiceRow.SpecialityCodeNo;
                    jsItem.Establishment = invoiceRow.Establishment;
                    jsItem.ECGCost = invoiceCost.ECGCost;
                    jsItem.UCGCost = invoiceCost.UCGCost;
                    jsItem.USGCost = invoiceCost.USGCost;
                    jsItem.XRayCost = invoiceCost.XRayCost;
                    jsItem.LabCost = invoiceCost.LabCost;
                    jsItem.RBSCost = invoiceCost.RBSCost;
                    jsItem.OGTTCost = invoiceCost.OGTTCost;
                    jsItem.TotalCost = row.TotalCost;
                    jsItem.ConsultationFee = row.ConsultationFee;
                    jsItem.PatientName = row.PatientName;
                    jsItem.CreatedByCode = row.CreatedByCode;
                    jsItem.SpecialityCodeNo = invoiceRow.SpecialityCodeNo;
                    jsItem.Establishment = invoiceRow.Establishment;
                    jsList.Add(jsItem);
                }

                // With no active items this yields an empty JSON array rather than an error
                // message.
                output = jsList.ToString();
            }
            else
            {
                // This message is returned as the whole output string, in place of JSON, with no
                // separate status flag.
                output = "Error : You don't have permission to view this record.";
            }

            return output;
        }
    }
}
