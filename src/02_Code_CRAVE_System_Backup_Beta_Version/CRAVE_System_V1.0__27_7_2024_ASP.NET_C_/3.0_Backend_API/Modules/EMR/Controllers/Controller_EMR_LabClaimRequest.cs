/*
 * Manages lab claim requests and their items. It reads a claim, soft-deletes a claim or a single
 * item, creates or updates a claim header, lists items as JSON with data from billing invoices,
 * and builds a whole claim from completed hospital-visit invoices. Each public method checks EMR
 * program access for its action before it queries or changes records. Deletes only set Active to
 * false and stamp the audit fields. Results are mostly "Success~…" or "Error~…" strings that
 * callers split on '~', and UploadLabClaimRequest depends on SaveLabClaimRequest returning
 * "Success~id~number".
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_LabClaimRequest
    {
        /// <summary>
        /// Program code passed to every access check in this class, paired with the action name
        /// ("read", "create", "update", "delete").
        /// </summary>
        private static string AccessProgramCode = "EMR";

        /// <summary>
        /// Returns the active claim view row whose LabClaimID matches, or null when there is none.
        /// Denied read access throws an exception instead of returning an error string.
        /// </summary>
        public static EMR_LabClaimView GetLabClaimRequest(string lab_claim_request_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("Error : You don't have permission to view this record.");
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            return dbEMR.EMR_LabClaimViews.Where(c => c.LabClaimID == lab_claim_request_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft-deletes the active claim header, then each of its active items, with the same user
        /// and fresh LastAction values. Returns "Success~", or "Error~" plus the exception message.
        /// A denied permission returns a message that uses "Error :" rather than the '~' separator.
        /// </summary>
        public static string DeleteClaimRequest(string claim_request_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            try
            {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) return "Error : You don't have permission to delete this record.";
                EMR_LabClaim schedule = new EMR_LabClaim();
                schedule = dbEMR.EMR_LabClaims.Where(c => c.LabClaimID == claim_request_id && c.Active == true).FirstOrDefault();
                if (schedule == null)
                    return "Error~We can't find";

                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = Guid.NewGuid().ToString();
                // The header is saved before the items are touched, so it is already inactive when
                // the item loop runs. ContinueOnConflict makes LINQ to SQL try every pending
                // update and gather the conflicts before it throws.
                dbEMR.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                // Items are matched on their own Active flag and the header's ID. Each item is
                // saved on its own inside the loop.
                List<EMR_LabClaimItem> schedule_list = dbEMR.EMR_LabClaimItems.Where(c => c.Active == true && c.LabClaimID == schedule.LabClaimID).ToList();
                foreach (EMR_LabClaimItem schdule_item in schedule_list)
                {
                    schdule_item.Active = false;
                    schdule_item.ModifiedOn = DateTime.Now;
                    schdule_item.ModifiedBy = user_id;
                    schdule_item.LastAction = Guid.NewGuid().ToString();
                    dbEMR.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                }

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Soft-deletes one active item, then sets the parent claim's TotalCost to the sum of its
        /// remaining active items. For example, items of 100, 50 and 25 leave 125 after the 50 item
        /// is deleted.
        /// </summary>
        public static string DeleteClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            try
            {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) return "Error : You don't have permission to delete this record.";
                EMR_LabClaimItem schedule = new EMR_LabClaimItem();
                schedule = dbEMR.EMR_LabClaimItems.Where(c => c.LabClaimItemID == claim_request_item_id && c.Active == true).FirstOrDefault();
                if (schedule == null)
                    return "Error~We can't find";

                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = Guid.NewGuid().ToString();
                dbEMR.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                EMR_LabClaim claim_request_record = dbEMR.EMR_LabClaims.Where(c => c.Active == true && c.LabClaimID == schedule.LabClaimID).FirstOrDefault();
                if (claim_request_record != null)
                {
                    // The item was already saved as inactive above, so this query leaves it out. A
                    // sum over no rows yields null, which becomes 0.
                    claim_request_record.TotalCost = dbEMR.EMR_LabClaimItems.Where(c => c.Active == true && c.LabClaimID == claim_request_record.LabClaimID).Sum(c => c.TotalCost) ?? 0;
                    dbEMR.SubmitChanges();
                }

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a claim header when the ID is null or empty (this needs "create" access) and
        /// otherwise loads the existing one (this needs "update" access). It then overwrites every
        /// editable field from the string arguments and returns "Success~id~number".
        /// </summary>
        public static string SaveLabClaimRequest(string lab_claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string acc_holder, string acc_no, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
                EMR_LabClaim zero_cost = new EMR_LabClaim();
                if (lab_claim_request_id == "" || lab_claim_request_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) return "Error : You don't have permission to create this record.";
                    // A new header gets a GUID as its ID and its LabClaimNo from the
                    // "LabClaimRequestNo" running-number series.
                    zero_cost = new EMR_LabClaim
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LabClaimID = Guid.NewGuid().ToString(),
                        LabClaimNo = Controller_RunningNo.GetNewRunningCode("LabClaimRequestNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    dbEMR.EMR_LabClaims.InsertOnSubmit(zero_cost);
                    // The argument is replaced with the new ID so the update log and the return
                    // value both use it.
                    lab_claim_request_id = zero_cost.LabClaimID;
                }
                else
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false) return "Error : You don't have permission to update this record.";
                    // Unlike the other lookups here, this one does not filter on Active.
                    zero_cost = dbEMR.EMR_LabClaims.Where(c => c.LabClaimID == lab_claim_request_id).FirstOrDefault();
                    if (zero_cost == null)
                        throw new Exception("System cannot find the record");
                }

                CultureInfo provider = new CultureInfo("en-US");
                zero_cost.ModifiedBy = user_id;
                zero_cost.ModifiedOn = DateTime.Now;
                zero_cost.LastAction = Guid.NewGuid().ToString();

                DateTime dt_rq = DateTime.Today;
                // Dates must match "yyyy/MM/dd hh:mm:ss tt" exactly: a 12-hour clock with an AM/PM
                // designator, in en-US. When parsing fails, TryParseExact sets the out value to
                // DateTime.MinValue, which replaces the DateTime.Today default.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt_rq);

                DateTime dt_fd = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt_fd);

                DateTime dt_td = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out dt_td);

                zero_cost.LabClaimOn = dt_rq;
                zero_cost.FromDate = dt_fd;
                zero_cost.ToDate = dt_td;
                // The literal string "undefined" coming from the client is stored as an empty
                // remark.
                zero_cost.Remark = remark == "undefined" ? "" : remark;
                zero_cost.StationID = station_id;
                zero_cost.Status = status;
                // Convert.ToDecimal uses the current culture. A non-numeric value throws, and the
                // catch below turns that into "Error~" plus the message.
                zero_cost.TotalCost = Convert.ToDecimal(total_cost);
                zero_cost.AccountHolder = acc_holder;
                zero_cost.AccountNo = acc_no;

                // Only an existing header shows up in Updates; a new one is in Inserts, so only
                // updates are logged. The modified members have to be read before SubmitChanges,
                // because submitting clears the change set.
                var changeSet = dbEMR.GetChangeSet();
                var updatedItems = changeSet.Updates.OfType<EMR_LabClaim>().FirstOrDefault();
                if (updatedItems != null)
                {
                    var updatedFields = dbEMR.EMR_LabClaims.GetModifiedMembers(updatedItems).ToList();

                    Controller_SystemLog.WirteUpdateLog(updatedFields, lab_claim_request_id, user_id);
                }

                dbEMR.SubmitChanges();

                // The ID is the second '~' segment and the claim number is the third;
                // UploadLabClaimRequest reads both by index.
                return "Success~" + zero_cost.LabClaimID + "~" + zero_cost.LabClaimNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns a JSON array string of the claim's active items ordered by CreatedOn. Each item
        /// is enriched with SpecialityCodeNo and Establishment from the active billing invoice that
        /// has the same InvoiceNo.
        /// </summary>
        public static string GetLabClaimRequestItem(string lab_claim_request_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return "Error : You don't have permission to view this record.";
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();
            LINQ_BillingDataContext dbBIL = new LINQ_BillingDataContext();

            List<EMR_LabClaimItemView> item_list = (from c in dbEMR.EMR_LabClaimItemViews
                                                    where c.Active == true && c.LabClaimID == lab_claim_request_id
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

            JArray item_array = new JArray();
            foreach (EMR_LabClaimItemView row in item_list)
            {
                // Runs one billing query per item. Every item is expected to have a matching
                // active invoice view, because the result is read below.
                EMR_InvoiceView invoice = dbBIL.EMR_InvoiceViews.Where(i => i.Active == true && i.InvoiceNo == row.InvoiceNo).FirstOrDefault();
                dynamic item_record = new JObject();
                item_record.LabClaimID = row.LabClaimID;
                item_record.LabClaimItemID = row.LabClaimItemID;
                item_record.InvoiceNo = row.InvoiceNo;
                item_record.InvoiceDate = row.InvoiceDate;
                // Shows PatientNo when PerSSINo is null or empty.
                item_record.PerSSINo = (row.PerSSINo != null && row.PerSSINo != "") ? row.PerSSINo : row.PatientNo;
                item_record.TotalCost = row.TotalCost;
                item_record.PatientName = row.PatientName;
                item_record.CreatedByCode = row.CreatedByCode;
                item_record.SpecialityCodeNo = invoice.SpecialityCodeNo;
                item_record.Establishment = invoice.Establishment;
                item_array.Add(item_record);
            }

            return item_array.ToString();
        }

        /// <summary>
        /// Builds and uploads a claim for one station. It creates a "New" header with zero cost,
        /// using RequestID as the user. It then adds an item for each qualifying invoice in the
        /// date range, recomputes the header total and sends the claim number to the core upload.
        /// Only "read" access is checked here, but the nested save also checks "create".
        /// </summary>
        public static string UploadLabClaimRequest(string station_id, string from_date, string to_date, string request_on, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) throw new Exception("No Access.");
            LINQ_BillingDataContext dbBIL = new LINQ_BillingDataContext();
            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

            // The result is parsed by '~': segment 1 is the new claim ID and segment 2 is its
            // running number.
            var result_request = SaveLabClaimRequest("", RequestID, request_on, station_id, "", from_date, to_date, "New", "0", "", "", RequestID);

            CultureInfo provider = new CultureInfo("en-US");
            // Uses the same exact-format parsing as SaveLabClaimRequest, so an unparsable value
            // becomes DateTime.MinValue.
            DateTime from_date_search = DateTime.Today; DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out from_date_search);
            DateTime to_date_search = DateTime.Today; DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out to_date_search);

            // Only active locations of type "Hospital" that belong to the station are scanned.
            List<EMR_StationLocationView> location_list = dbEMR.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station_id && c.LocationType == "Hospital").ToList(); 
            foreach (EMR_StationLocationView item in location_list) //foreach location
            {
                // Compares date parts only, so both ends are inclusive. A visit late on to_date is
                // included.
                List<EMR_Visit> visit_list = dbEMR.EMR_Visits.Where(c => 
                                            c.Active == true && c.LocationID == item.LocationID && 
                                            (c.VisitOn.Value.Date >= from_date_search.Date && c.VisitOn.Value.Date <= to_date_search.Date)).ToList();
                
                foreach (EMR_Visit visit in visit_list)
                {
                    // Only completed invoices with a positive total count. Items are inserted in
                    // descending patient-name order, and their CreatedOn follows that order, which
                    // GetLabClaimRequestItem sorts by.
                    var invoice_list = dbBIL.EMR_InvoiceViews.Where(c => c.Active == true && c.VisitID == visit.VisitID && c.Status=="Completed" && c.TotalCost > 0).OrderByDescending(c => c.PatientName).ToList();
                    foreach (EMR_InvoiceView row in invoice_list)
                    {
                        var invoice_item_list = dbBIL.EMR_InvoiceItemViews.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID && c.ItemType == "Service");

                        // An item's cost counts only invoice lines of type "Service". Null line
                        // totals are skipped, and no lines gives null, which is stored as 0 below.
                        decimal? total_cost = invoice_item_list.Select(c => c.TotalCost).Sum();

                        // The duplicate check covers active items in any claim, not just this one.
                        // An invoice therefore appears in at most one active claim item; for
                        // example, an invoice claimed earlier is skipped here.
                        EMR_LabClaimItem claim_item_record = dbEMR.EMR_LabClaimItems.Where(c => c.Active == true && c.InvoiceID == row.InvoiceID).FirstOrDefault();
                        if (claim_item_record == null)
                        {
                            string lab_claim_request_id = result_request.Split('~')[1];
                            if (lab_claim_request_id != null && lab_claim_request_id != "")
                            {
                                EMR_LabClaimItem new_claim_item_record = new EMR_LabClaimItem
                                {
                                    CreatedBy = RequestID,
                                    CreatedOn = DateTime.Now,
                                    Active = true,
                                    LabClaimItemID = Guid.NewGuid().ToString(),
                                    LastAction = Guid.NewGuid().ToString()
                                };
                                // The record is queued before its remaining fields are set. That
                                // works because SubmitChanges reads the values at save time.
                                dbEMR.EMR_LabClaimItems.InsertOnSubmit(new_claim_item_record);
                                new_claim_item_record.ModifiedBy = RequestID;
                                new_claim_item_record.ModifiedOn = DateTime.Now;
                                new_claim_item_record.LastAction = Guid.NewGuid().ToString();
                                new_claim_item_record.LabClaimID = lab_claim_request_id;
                                new_claim_item_record.InvoiceID = row.InvoiceID;
                                new_claim_item_record.TotalCost = total_cost ?? 0;
                                // Each new item is saved immediately, so the totals query below
                                // sees all of them.
                                dbEMR.SubmitChanges();
                            }
                        }
                    } //foreach invoice
                } //foreach visit
            } //foreach locations

            // The header total becomes the sum of all its active items, with 0 when there are
            // none.
            EMR_LabClaim claim_request_record = dbEMR.EMR_LabClaims.Where(c => c.Active == true && c.LabClaimID == result_request.Split('~')[1]).FirstOrDefault();
            if (claim_request_record != null)
            {
                var item_list = dbEMR.EMR_LabClaimItems.Where(c => c.Active == true && c.LabClaimID == claim_request_record.LabClaimID);

                claim_request_record.TotalCost = item_list.Select(c => c.TotalCost).Sum() ?? 0;
                dbEMR.SubmitChanges();
            }

            // Passes the claim running number, the third segment of the save result, to the core
            // upload.
            var result = Controller_ClaimAPI.UploadLabClaimToCore(result_request.Split('~')[2]);

            // Returns "Success~" plus the new claim ID.
            return "Success~" + result_request.Split('~')[1];
        }
    }
}
