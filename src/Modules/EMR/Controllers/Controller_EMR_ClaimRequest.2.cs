/*
 * Returns a JSON array of the active items in one claim request, ordered by creation time. Each
 * item is enriched with the speciality and establishment from the matching active invoice in the
 * billing data. Read access is checked first, and without it an error message is returned instead
 * of JSON.
 */
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        /// <summary>
        /// The result is either the serialized JSON array or an error sentence, and both are plain
        /// strings.
        /// </summary>
        public static string GetClaimRequestItem(string claim_request_id, string RequestID)
        {

            // Permission is checked against AccessProgramCode and RequestID before any data
            // context is created.
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                return "Error : You don't have permission to view this record.";

            BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext db = new BRARETRO.Modules.EMR.LINQs.LINQ_EMRDataContext();
            // Claim items are read from the EMR context, and invoices from the billing context.
            BRARETRO.Modules.EMR.LINQs.LINQ_BillingDataContext db1 = new BRARETRO.Modules.EMR.LINQs.LINQ_BillingDataContext();

            //search
            var row_datas = db.EMR_ClaimRequestItemViews.Where(c => c.Active == true && c.ClaimRequestID == claim_request_id)
                 .OrderBy(c => c.CreatedOn).Select(c => new Modules.EMR.LINQs.EMR_ClaimRequestItemView
                 {
                     ClaimRequestID = c.ClaimRequestID,
                     ClaimRequestItemID = c.ClaimRequestItemID,
                     InvoiceNo = c.InvoiceNo,
                     InvoiceDate = c.InvoiceDate,
                     PerSSINo = c.PerSSINo,
                     PatientName = c.PatientName,
                     PatientNo = c.PatientNo,
                     CreatedByCode = c.CreatedByCode,
                     TotalCost = c.TotalCost
                 }).ToList();

            dynamic rows = new Newtonsoft.Json.Linq.JArray();
            foreach (var row in row_datas)
            {
                // Runs one lookup per item, taking the first active invoice whose number equals
                // the item's InvoiceNo.
                BRARETRO.Modules.EMR.LINQs.EMR_InvoiceView invoice = db1.EMR_InvoiceViews.Where(i => i.Active == true && i.InvoiceNo == row.InvoiceNo).FirstOrDefault();

                //build json
                dynamic item = new Newtonsoft.Json.Linq.JObject();
                item.ClaimRequestID = row.ClaimRequestID;
                item.ClaimRequestItemID = row.ClaimRequestItemID;
                item.InvoiceNo = row.InvoiceNo;
                item.InvoiceDate = row.InvoiceDate;
                // A null or empty PerSSINo is replaced by PatientNo, so "" becomes the patient
                // number.
                item.PerSSINo = (row.PerSSINo == null || row.PerSSINo == "") ? row.PatientNo : row.PerSSINo;
                item.TotalCost = row.TotalCost;
                item.PatientName = row.PatientName;
                item.CreatedByCode = row.CreatedByCode;
                item.SpecialityCodeNo = invoice.SpecialityCodeNo;
                item.Establishment = invoice.Establishment;
                rows.Add(item);

            }

            //build json
            return rows.ToString();

        }
    }
}
