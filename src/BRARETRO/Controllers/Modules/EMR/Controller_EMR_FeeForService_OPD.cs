/*
 * Builds and lists outpatient fee-for-service drug claims. UploadFeeForServiceDrugClaim first
 * calls SaveFeeForServiceDrugClaim to create a new claim header. It then walks the station's
 * active hospital locations, their visits in the date range, and each visit's completed, non-zero
 * invoices. Each invoice not yet attached to any active claim item becomes an item under the new
 * header, and the header total is then recomputed from its items. GetAlFeeForServiceDrugClaimJSON
 * reads the claim headers back through a view and returns them as a JSON array string.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_FeeForService_OPD
    {

        /// <summary>
        /// Program code passed to every access check in this class, combined with the caller's
        /// RequestID and an action such as "read", "create" or "update".
        /// </summary>
        static string AccessProgramCode = "EMR";

        /// <summary>
        /// Returns "Success~" followed by the new claim's FeeForServiceID; a failed read check
        /// throws instead of returning an error string.
        /// </summary>
        public static string UploadFeeForServiceDrugClaim(string station_id,
        string from_date,
        string to_date,
        string request_on,
        string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_BillingDataContext billing_db = new LINQ_BillingDataContext();
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // An empty claim id makes Save take its create branch, so every upload starts a new
            // header with status "New" and a total of 0; the returned "Success~id" string is split
            // on '~' below to get that id.
            string result_request = Controller_EMR_FeeForService_OPD.SaveFeeForServiceDrugClaim("", RequestID, request_on, station_id, "",
                    from_date, to_date, "New", "0", RequestID);


            CultureInfo provider = new CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Both bounds use a 12-hour clock with an AM/PM marker in en-US culture, the same
            // format SaveFeeForServiceDrugClaim parses for the header dates.
            DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out to_date_search);

            var station_location_record =
                db.EMR_StationLocationViews.Where(c => c.Active == true
                                          && c.StationID == station_id
                                          && c.LocationType == "Hospital").ToList();


            foreach (var item in station_location_record)
            {

                // Only the date part is compared, so both ends are inclusive whole days whatever
                // time of day the bounds carry.
                var visit_record = db.EMR_Visits.Where(c => c.Active == true
                                           && c.LocationID == item.LocationID
                                           && c.VisitOn.Value.Date >= from_date_search.Date
                                           && c.VisitOn.Value.Date <= to_date_search.Date).ToList();


                foreach (var visit in visit_record)
                {
                    // The sort runs in memory after ToList and only decides the order in which
                    // items are inserted.
                    var invoice_record = billing_db.EMR_InvoiceViews.Where(c => c.Active == true
                                                && c.VisitID == visit.VisitID
                                                && c.Status == "Completed"
                                                && c.TotalCost > 0)
                                            .ToList().OrderByDescending(c => c.PatientName);

                    foreach (var row in invoice_record)
                    {
                        // The lookup is by InvoiceID alone, not by claim, so an invoice already
                        // held by an active item of any claim is skipped and is never claimed
                        // twice.
                        var invoice_item = db.EMR_FeeForService_OPDItems.Where(c => c.Active == true
                                                && c.InvoiceID == row.InvoiceID).FirstOrDefault();

                        if (invoice_item == null)
                        {
                            string fee_for_service_id = result_request.Split('~')[1];

                            if (fee_for_service_id != null && fee_for_service_id != "")
                            {
                                // The item is queued for insert first and then filled in; every
                                // field is set before SubmitChanges, so the saved row is complete,
                                // and each item is committed separately.
                                EMR_FeeForService_OPDItem item1 = new EMR_FeeForService_OPDItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    FeeForServiceItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                db.EMR_FeeForService_OPDItems.InsertOnSubmit(item1);

                                item1.ModifiedBy = RequestID;
                                item1.ModifiedOn = DateTime.Now;
                                item1.LastAction = Guid.NewGuid().ToString();

                                item1.FeeForServiceID = fee_for_service_id;
                                item1.InvoiceID = row.InvoiceID;
                                // The item copies the invoice total as it stands now, so later
                                // changes to the invoice are not reflected in the claim.
                                item1.TotalCost = row.TotalCost;
                                db.SubmitChanges();
                            }

                        }
                    }
                }

            }


            var claim_request_record =
                db.EMR_FeeForService_OPDs.Where(c => c.Active == true
                                           && c.FeeForServiceID == result_request.Split('~')[1]).FirstOrDefault();

            if (claim_request_record != null)
            {
                var query = db.EMR_FeeForService_OPDItems.Where(c => c.Active == true
                            && c.FeeForServiceID == claim_request_record.FeeForServiceID);

                // LINQ to SQL returns null when summing an empty set, so a claim with no items
                // gets 0; items of 120.50 and 30 give 150.50.
                claim_request_record.TotalCost = query.Select(c => c.TotalCost).Sum() ?? 0;
                db.SubmitChanges();
            }



            // The id is returned even when no invoices matched, in which case the header still
            // exists with a total of 0.
            string result = "Success~" + result_request.Split('~')[1];
            return result;
        }

        /// <summary>
        /// Creates a header when claim_request_id is null or empty, otherwise updates the existing
        /// one. The result is "Success~id" or "Error~message" from the catch block, while
        /// permission denials return an "Error : ..." text that contains no '~'.
        /// </summary>
        public static string SaveFeeForServiceDrugClaim(string claim_request_id,
        string user_id,
        string request_on,
        string station_id,
        string remark,
        string from_date,
        string to_date,
        string status,
        string total_cost,
        string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_FeeForService_OPD record = new EMR_FeeForService_OPD();

                if (claim_request_id == "" || claim_request_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    // FeeForServiceNo comes from the shared running-number generator under the
                    // "FeeForServiceOPDNo" key, and the GUID becomes the claim id returned to
                    // callers.
                    record = new EMR_FeeForService_OPD
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FeeForServiceID = Guid.NewGuid().ToString(),
                        FeeForServiceNo = Controller_RunningNo.GetNewRunningCode("FeeForServiceOPDNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_FeeForService_OPDs.InsertOnSubmit(record);
                    // The generated id is copied back into claim_request_id so the update-log call
                    // below receives the same id in both branches.
                    claim_request_id = record.FeeForServiceID;
                }
                else
                {

                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    record = db.EMR_FeeForService_OPDs.Where(c => c.FeeForServiceID == claim_request_id).FirstOrDefault();

                    // The exception is caught by the method's own handler and comes back as
                    // "Error~System cannot find the record".
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }

                // Audit fields and a fresh LastAction GUID are set on both the create and the
                // update path.
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();

                CultureInfo provider = new CultureInfo("en-US");
                DateTime requestDate = DateTime.Today;
                DateTime fromDate = DateTime.Today;
                DateTime toDate = DateTime.Today;
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out requestDate);
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out fromDate);
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out toDate);

                record.FeeForServiceOn = requestDate;
                record.FromDate = fromDate;
                record.ToDate = toDate;
                // The literal text "undefined" is stored as an empty remark.
                record.Remark = remark == "undefined" ? "" : remark;
                record.StationID = station_id;
                record.Status = status;
                // A non-numeric total_cost makes Convert.ToDecimal throw, which the catch turns
                // into an "Error~" result before anything is submitted.
                record.TotalCost = Convert.ToDecimal(total_cost);

                // Looks through this context's pending updates for an EMR_ClaimRequest and, if one
                // is found, passes its modified members to the system log under claim_request_id.
                var claim_record = db.GetChangeSet().Updates.OfType<EMR_ClaimRequest>().FirstOrDefault();

                if (claim_record != null)
                {
                    List<ModifiedMemberInfo> list = db.EMR_ClaimRequests.GetModifiedMembers(claim_record).ToList();
                    if (Controller_SystemLog.WirteUpdateLog(list, claim_request_id, user_id))
                    {
                    }
                }

                db.SubmitChanges();
                return "Success~" + record.FeeForServiceID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns a JSON array string of active claim headers, or a plain error message when the
        /// caller lacks read access.
        /// </summary>
        public static string GetAlFeeForServiceDrugClaimJSON(string RequestID, string from_date, string to_date, string search_date, string search_period)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                return "Error : You don't have permission to view this record.";

            DateTime from_date_search;
            DateTime to_date_search;

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            CultureInfo provider = new CultureInfo("en-US");
            from_date_search = DateTime.Today;
            to_date_search = DateTime.Today;
            // This listing expects dashed yyyy-MM-dd dates, unlike the time-stamped format used by
            // the upload and save methods.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", provider, DateTimeStyles.None, out to_date_search);

            // When search_period is "true" the header date must fall between the two dates
            // inclusive, and when it is "false" it must equal from_date; any other value matches
            // no rows. Results are ordered by claim number.
            List<EMR_FeeForService_OPDView> all_request =
                db.EMR_FeeForService_OPDViews.Where(c => c.Active == true
                                        && (search_period == "true"
                                        && c.FeeForServiceOn.Value.Date >= from_date_search.Date
                                        && c.FeeForServiceOn.Value.Date <= to_date_search.Date
                                        || search_period == "false" && c.FeeForServiceOn.Value.Date == from_date_search.Date)).OrderBy(c => c.FeeForServiceNo)
                                      .Select(c => new EMR_FeeForService_OPDView
                                      {
                                          FeeForServiceID = c.FeeForServiceID,
                                          StationName = c.StationName,
                                          Remark = c.Remark,
                                          StationCode = c.StationCode,
                                          ClinicTypeName = c.ClinicTypeName,
                                          Address = c.Address,
                                          CountryName = c.CountryName,
                                          TownshipName = c.TownshipName,
                                          CreatedByCode = c.CreatedByCode,
                                          FeeForServiceNo = c.FeeForServiceNo,
                                          FeeForServiceOn = c.FeeForServiceOn,
                                          TotalCost = c.TotalCost,
                                          FromDate = c.FromDate,
                                          ToDate = c.ToDate,
                                          Status = c.Status
                                      }).ToList();

            JArray request_records = new JArray();

            foreach (var request in all_request)
            {
                dynamic request_record = new JObject();
                // The JSON key ClaimRequestID carries the FeeForServiceID, and ClinicType carries
                // ClinicTypeName, so clients read these names rather than the column names.
                request_record.ClaimRequestID = request.FeeForServiceID;
                request_record.FeeForServiceNo = request.FeeForServiceNo;
                request_record.FeeForServiceOn = request.FeeForServiceOn;
                request_record.FromDate = request.FromDate;
                request_record.ToDate = request.ToDate;
                request_record.TotalCost = request.TotalCost;
                request_record.StationName = request.StationName;
                request_record.Remark = request.Remark;
                request_record.StationCode = request.StationCode;
                request_record.ClinicType = request.ClinicTypeName;
                request_record.Status = request.Status;
                request_record.TownshipName = request.TownshipName;
                request_record.CountryName = request.CountryName;
                request_record.Address = request.Address;
                request_record.CreatedByCode = request.CreatedByCode;
                
                request_records.Add(request_record);
            }

            // An empty match yields the string "[]".
            return request_records.ToString();
        }
    }
}
