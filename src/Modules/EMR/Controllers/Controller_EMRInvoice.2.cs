/*
 * Builds a JSON array of fee-for-service OG OPD invoice lines for one station over a date range.
 * After a read-access check, it finds the station's clinic type and that type's OGOPD fee. It then
 * walks each active hospital location of the station, each visit there in the range that is not
 * "Primary Care", and each completed, active service invoice with a positive total for that visit.
 * Invoices that already have an active EMR_FeeForService_OG_OPDItem are skipped. For the rest, a
 * stored procedure splits the cost by type, and the line is emitted with a recomputed total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.Web.UI;
using BRARETRO.Controllers;
using System.Text.Json.Nodes;

namespace BRARETRO.Modules.EMR.Controllers
{  
    public partial class Controller_EMRInvoice
    {
        public static string do_get_FFS_OG_OPD_invoice_byClinicJSON(string station_id, string from_date, string to_date,string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_BillingDataContext db = new LINQ_BillingDataContext();
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            LINQ_MasterDataContext dbMst = new LINQ_MasterDataContext();

            // The format uses hh (12-hour) with tt, so the inputs must carry an en-US AM/PM
            // marker, such as "09:30:00 PM".
            CultureInfo culture = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // The parse result is not checked: when parsing fails, the out parameter becomes
            // DateTime.MinValue, replacing the Today default set above.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out to_date_search);


            dynamic list = new JArray();
            /// get station 

            string clinicType = dbEMR.EMR_StationViews.Where(c => c.Active == true && c.StationID == station_id).Select(c => c.ClinicTypeName).FirstOrDefault();
            // Only locations whose LocationType is "Hospital" are searched, so visits at other
            // location types of the station never appear.
            List<EMR_StationLocationView> station_location = dbEMR.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList();
            decimal oGOPDFee = (decimal)dbMst.Mst_ClinicTypes.Where(c => c.Active == true && c.ClinicTypeName == clinicType).Select(c => c.OGOPDFee).FirstOrDefault();
            foreach (EMR_StationLocationView item in station_location)
            {
                // The comparison is on .Date at both ends, so the range covers whole days
                // inclusively and the time parts of the inputs have no effect.
                List<EMR_Visit> visit_list = dbEMR.EMR_Visits.Where(c => c.Active == true && c.LocationID == item.LocationID 
                         && c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date
                         && c.ServiceType != "Primary Care"
                ).ToList();

                foreach(var visit in visit_list)
                {

                    // The sort by patient name runs in memory after ToList and orders only the
                    // invoices of the current visit, not the whole result.
                    foreach (EMR_InvoiceView row in db.EMR_InvoiceViews.Where(c =>
                    c.Active == true
                    && c.VisitID == visit.VisitID
                    && c.InvoiceType == "Service"
                    && c.Status == "Completed"
                    && c.TotalCost > 0
                    ).ToList().OrderByDescending(c => c.PatientName))
                        {
                            // An invoice appears in the output only when no active OG OPD item row
                            // references its InvoiceID.
                            EMR_FeeForService_OG_OPDItem fffItem = dbEMR.EMR_FeeForService_OG_OPDItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();

                            if (fffItem == null)
                            {
                                var cost_by_type = dbEMR.spCalculateCostByType(row.InvoiceNo).FirstOrDefault();
                                dynamic itemJson = new JObject();

                                itemJson.InvoiceID = row.InvoiceID;
                                itemJson.PatientID = row.PatientID;
                                itemJson.PatientName = row.PatientName;
                                // The PerSSINo is reported as PatientNo when it is non-null and
                                // non-empty, otherwise the patient's own number is used.
                                itemJson.PatientNo = row.PerSSINo != null && row.PerSSINo != "" ? row.PerSSINo : row.PatientNo;
                                itemJson.InvoiceNo = row.InvoiceNo;
                                itemJson.InvoiceDate = row.InvoiceDate;
                                itemJson.Status = row.Status;
                                itemJson.VisitID = row.VisitID;
                                itemJson.VisitNo = row.VisitNo;
                                itemJson.ECGCost = cost_by_type.ECGCost;
                                itemJson.USGCost =cost_by_type.USGCost;
                                itemJson.XRayCost = cost_by_type.XRayCost;
                                itemJson.LabCost = cost_by_type.LabCost;
                                itemJson.RBSCost = cost_by_type.RBSCost;
                                itemJson.UCGCost = cost_by_type.UCGCost;
                                itemJson.OGTTCost = cost_by_type.OGTTCost;
                                // Childbirth visits get no consultation fee. Every other visit
                                // gets the clinic type's OGOPD fee.
                                itemJson.ConsultationFee = visit.ProcedureType == "Childbirth" ? 0 : oGOPDFee;
                                itemJson.ProcedureCost = cost_by_type.ProcedureCost;
                                // The total is rebuilt from the per-type costs plus the fee rather
                                // than taken from row.TotalCost. For example, ECG 100, Lab 250 and
                                // a fee of 300, with the other costs at 0, give 650.
                                itemJson.TotalCost =
                                    itemJson.ECGCost +
                                    itemJson.USGCost +
                                    itemJson.XRayCost +
                                    itemJson.LabCost +
                                    itemJson.RBSCost +
                                    itemJson.UCGCost +
                                    itemJson.OGTTCost +
                                    itemJson.ProcedureCost +
                                    itemJson.ConsultationFee;
                                // Discount and balance are copied from the invoice as stored and
                                // are not recalculated against the rebuilt total.
                                itemJson.DiscountPercent = row.DiscountPercent;
                                itemJson.TotalDiscount = row.TotalDiscount;
                                itemJson.Balance = row.Balance;
                                itemJson.CreatedOn = row.CreatedOn;
                                itemJson.SpecialityCodeNo = row.SpecialityCodeNo;
                                itemJson.Establishment = row.Establishment;
                                list.Add(itemJson);
                            }
                        }

                }


            }




            // If nothing matches, the result is an empty JSON array.
            string json = list.ToString();
            return json;

        }




    }
}
