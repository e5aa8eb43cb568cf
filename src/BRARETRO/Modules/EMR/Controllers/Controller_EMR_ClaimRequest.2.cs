/*
 * Returns the items of one capitation OG OPD claim request as a JSON array string, after a
 * read-permission check. Items are read in creation order, and each row is enriched with its
 * invoice's establishment and speciality from the billing data and with per-type costs from a
 * stored procedure. A single consultation fee, taken from the active "Capitation" clinic type, is
 * applied to every non-childbirth item.
 */
using System.Linq;
using System.Data.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetCapOGOPDClaimRequestItem(string claim_request_id, string RequestID)
        {
            // On denial the method returns this plain message instead of JSON, so callers must
            // tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(Controller_EMR_ClaimRequest.AccessProgramCode, RequestID, "read"))
            { return "Error : You don't have permission to view this record."; }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_BillingDataContext bill_db = new LINQ_BillingDataContext();
            LINQ_MasterDataContext mst = new LINQ_MasterDataContext();

            // The trailing .Value throws if no active "Capitation" clinic type exists or its
            // OGOPDFee is null.
            decimal consultation_fee = mst.Mst_ClinicTypes
                .Where(c => c.Active == true && c.ClinicTypeName == "Capitation")
                .Select(c => c.OGOPDFee)
                .FirstOrDefault().Value;

            var query = db.EMR_Capitation_OG_OPDItemViews.Where(c => c.Active == true && c.CapOGOPDID == claim_request_id).OrderBy(c => c.CreatedOn).Select(c => new EMR_Capitation_OG_OPDItemView
            {
                CapOGOPDID = c.CapOGOPDID,
                CapOGOPDItemID = c.CapOGOPDItemID,
                InvoiceNo = c.InvoiceNo,
                InvoiceDate = c.InvoiceDate,
                PerSSINo = c.PerSSINo,
                PatientName = c.PatientName,
                PatientNo = c.PatientNo,
                CreatedByCode = c.CreatedByCode,
                ServiceType = c.ServiceType,
                ProcedureType = c.ProcedureType,
                TotalCost = c.TotalCost
            }).ToList();

            var jarray1 = new JArray();

            foreach (var row in query)
            {
                // Each row runs one billing lookup and one stored-procedure call. The invoice and
                // the cost result are then dereferenced directly, so an item with no active
                // invoice or no cost row throws.
                var invoice = bill_db.EMR_InvoiceViews.Where(c => c.Active == true && c.InvoiceNo == row.InvoiceNo).FirstOrDefault();
                var jobject1 = new JObject();
                var cost = db.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();

                jobject1.Add("CapOGOPDID", row.CapOGOPDID);
                jobject1.Add("CapOGOPDItemID", row.CapOGOPDItemID);
                jobject1.Add("InvoiceNo", row.InvoiceNo);
                jobject1.Add("Establishment", invoice.Establishment);
                jobject1.Add("SpecialityCodeNo", invoice.SpecialityCodeNo);
                jobject1.Add("InvoiceDate", row.InvoiceDate);
                // Falls back to PatientNo when PerSSINo is null or empty.
                jobject1.Add("PerSSINo", row.PerSSINo == null || row.PerSSINo == "" ? row.PatientNo : row.PerSSINo);
                jobject1.Add("TotalCost", row.TotalCost);
                jobject1.Add("PatientName", row.PatientName);
                jobject1.Add("CreatedByCode", row.CreatedByCode);
                // With a configured fee of 50, a "Childbirth" item gets 0 and any other item gets
                // 50.
                jobject1.Add("ConsultationFee", row.ProcedureType == "Childbirth" ? 0 : consultation_fee);

                jobject1.Add("ECGCost", cost.ECGCost);
                jobject1.Add("USGCost", cost.USGCost);
                jobject1.Add("XRayCost", cost.XRayCost);
                jobject1.Add("LabCost", cost.LabCost);
                jobject1.Add("RBSCost", cost.RBSCost);
                jobject1.Add("UCGCost", cost.UCGCost);
                jobject1.Add("OGTTCost", cost.OGTTCost);
                jobject1.Add("ProcedureCost", cost.ProcedureCost);

                jarray1.Add(jobject1);
            }

            // When the claim has no active items, this returns "[]".
            return jarray1.ToString();
        }
    }
}
