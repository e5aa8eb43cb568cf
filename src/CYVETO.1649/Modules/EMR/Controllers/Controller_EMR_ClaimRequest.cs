/*
 * Builds the JSON list of active line items for one fee-for-service claim request after checking
 * read access. Each item row is joined with its invoice from the billing data, a per-invoice cost
 * breakdown from a stored procedure, and the clinic type's consultation fee from master data. The
 * result is returned as a JSON array string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        public static string GetFFSOGOPDClaimRequestItem(string claim_request_id, string RequestID)
        {
            // A failed check returns a plain error string instead of JSON, so callers must tell
            // the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQ_EMRDataContext db_emr = new LINQ_EMRDataContext();
            LINQ_BillingDataContext db_b = new LINQ_BillingDataContext();
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Only active items of this claim are read, oldest first, and only the listed columns
            // are copied into new view objects.
            List<EMR_FeeForService_OG_OPDItemView> rows = db_emr.EMR_FeeForService_OG_OPDItemViews.Where(c => c.Active == true && c.FeeForServiceID == claim_request_id).OrderBy(c => c.CreatedOn).Select(c => new EMR_FeeForService_OG_OPDItemView()
            {
                FeeForServiceID = c.FeeForServiceID,
                FeeForServiceItemID = c.FeeForServiceItemID,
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

            // Declared dynamic so that JObject items can be appended and serialized without casts.
            dynamic items = new JArray();

            foreach (var row in rows)
            {
                // Each row triggers its own invoice lookup, taking the first active invoice with
                // the same number.
                EMR_InvoiceView invoice_data = db_b.EMR_InvoiceViews.Where(c => c.Active == true && c.InvoiceNo == row.InvoiceNo).FirstOrDefault();
                dynamic item = new JObject();
                // The stored procedure returns the cost breakdown for the invoice, and only its
                // first row is used.
                spCalculateCostByTypeResult calculate_fee = db_emr.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                // The fee is the OGOPDFee of the active clinic type whose name matches the
                // invoice's clinic type.
                decimal consultation_fee = db.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeName == invoice_data.ClinicTypeName).Select(c => c.OGOPDFee).FirstOrDefault().Value;

                item.FeeForServiceID = row.FeeForServiceID;
                item.FeeForServiceItemID = row.FeeForServiceItemID;
                item.InvoiceNo = row.InvoiceNo;
                item.Establishment = invoice_data.Establishment;
                item.SpecialityCodeNo = invoice_data.SpecialityCodeNo;
                item.InvoiceDate = row.InvoiceDate;
                // A null or empty PerSSINo falls back to PatientNo, so "" becomes the patient
                // number.
                item.PerSSINo = row.PerSSINo == null || row.PerSSINo == "" ? row.PatientNo : row.PerSSINo;
                item.TotalCost = row.TotalCost;
                item.PatientName = row.PatientName;
                item.CreatedByCode = row.CreatedByCode;
                // Childbirth items get a zero consultation fee, and all other procedure types get
                // the clinic fee.
                item.ConsultationFee = row.ProcedureType == "Childbirth" ? 0 : consultation_fee;
                item.ECGCost = calculate_fee.ECGCost;
                item.USGCost = calculate_fee.USGCost;
                item.XRayCost = calculate_fee.XRayCost;
                item.LabCost = calculate_fee.LabCost;
                item.RBSCost = calculate_fee.RBSCost;
                item.UCGCost = calculate_fee.UCGCost;
                item.OGTTCost = calculate_fee.OGTTCost;
                item.ProcedureCost = calculate_fee.ProcedureCost;

                items.Add(item);
            }

            // With no matching rows this returns "[]".
            return items.ToString();
        }
    }
}
