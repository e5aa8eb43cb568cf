/*
 * Builds a JSON array describing the active lab claim items of one claim request, after checking
 * that the requester has read access. Items are read from the EMR context, ordered by creation
 * time. Each item is then matched to an active invoice in the billing context by invoice number,
 * which adds the establishment and speciality code. The method returns either an error message or
 * the serialized array.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;

using BRARETRO.Modules.EMR.LINQs;

using System.Data;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {
        #region "Reading"

        public static string GetLabClaimRequestItem(string claim_request_id,string RequestID)
        {
            string JSONString = string.Empty;

            // When access is refused, the method returns a plain error string rather than JSON, so
            // callers must tell the two results apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            LINQ_BillingDataContext _BILL_DataContex = new LINQ_BillingDataContext();

            // Only the listed columns are copied into new view objects. ToList runs the query
            // once, before the per-item invoice lookups below.
            var _v_LabClaimItems = (from c in db.EMR_LabClaimItemViews
                                    where c.Active == true && c.LabClaimID == claim_request_id
                                    orderby c.CreatedOn
                                    select new EMR_LabClaimItemView
                                    {
                                        LabClaimID = c.LabClaimID,
                                        LabClaimItemID = c.LabClaimItemID,
                                        InvoiceNo = c.InvoiceNo,
                                        InvoiceDate = c.InvoiceDate,

                                        PerSSINo = c.PerSSINo,
                                        PatientName = c.PatientName,
                                        PatientNo = c.PatientNo,

                                        CreatedByCode = c.CreatedByCode,
                                        TotalCost = c.TotalCost
                                    }).ToList();

            dynamic jarrClaimRequestItems = new JArray();
            foreach (EMR_LabClaimItemView row in _v_LabClaimItems)
            {

                // Runs one billing query per item and takes the first active invoice with a
                // matching number.
                EMR_InvoiceView _EMR_InvoiceView = _BILL_DataContex.EMR_InvoiceViews.Where(c => c.Active == true && c.InvoiceNo == row.InvoiceNo).FirstOrDefault();


                dynamic new_row = new JObject();
                new_row.LabClaimID = row.LabClaimID;
                new_row.LabClaimItemID = row.LabClaimItemID;
                new_row.InvoiceNo = row.InvoiceNo;

                new_row.Establishment = _EMR_InvoiceView.Establishment;
                new_row.SpecialityCodeNo = _EMR_InvoiceView.SpecialityCodeNo;

                new_row.InvoiceDate = row.InvoiceDate;

                // Falls back to PatientNo when PerSSINo is null or empty. For example, an empty
                // PerSSINo writes the PatientNo value instead.
                new_row.PerSSINo = row.PerSSINo != null && row.PerSSINo != "" ? row.PerSSINo : row.PatientNo;
                new_row.TotalCost = row.TotalCost;
                new_row.PatientName = row.PatientName;
                new_row.CreatedByCode = row.CreatedByCode;

                jarrClaimRequestItems.Add(new_row);
            }

            // When no items match, this serializes to an empty array, "[]".
            JSONString = jarrClaimRequestItems.ToString();

            return JSONString;
        }



        #endregion "Details"

    }
}
