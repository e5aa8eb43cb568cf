/*
 * Creates, updates, soft-deletes and reads indent claim request headers and their items through a
 * LINQ to SQL data context, checking program access for each action against AccessProgramCode and
 * the caller's RequestID. A delete sets Active to false, stamps ModifiedBy and ModifiedOn and
 * writes a fresh LastAction GUID. Reads return only active rows from a view. The write methods
 * return a string starting "Success~" or "Error~" instead of throwing, but an access denial
 * returns "Error : ..." with no tilde, while the read method throws on denial. Deleting an item
 * recomputes its parent's TotalCost from the active items left.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_ClaimRequest
    {

        /// <summary>
        /// Creates a header when claim_request_id is null or empty, otherwise loads and updates the
        /// existing one, and returns "Success~" followed by the header's ID.
        /// </summary>
        public static string SaveIndentClaimRequest(string claim_request_id, string user_id, string request_on, string station_id, string remark, string from_date, string to_date, string status, string total_cost, string RequestID)
        {
            try
            {
                var dc = new LINQ_EMRDataContext();

                var schedule = new EMR_IndentClaimRequest();
                if (claim_request_id == "" || claim_request_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";

                    // A new header gets a GUID key, a number from the running-number generator
                    // under the "IndentClaimRequestNo" key, and Active set to true.
                    schedule = new EMR_IndentClaimRequest
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        IndentClaimRequestID = System.Guid.NewGuid().ToString(),
                        IndentClaimRequestNo = Controller_RunningNo.GetNewRunningCode("IndentClaimRequestNo",user_id),
                        LastAction = System.Guid.NewGuid().ToString()
                    };

                    dc.EMR_IndentClaimRequests.InsertOnSubmit(schedule);
                    // Sets claim_request_id to the new key, so later steps use the new header's ID
                    // instead of the empty input.
                    claim_request_id = schedule.IndentClaimRequestID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";

                    // This lookup does not filter on Active, so a header whose Active is false can
                    // still be found and updated.
                    schedule = dc.EMR_IndentClaimRequests.Where(c => c.IndentClaimRequestID == claim_request_id).FirstOrDefault<EMR_IndentClaimRequest>();

                    if (schedule == null)
                        throw new Exception("System cannot find the record");
                }

                var cul = new CultureInfo("en-US");
                schedule.ModifiedBy = user_id;
                schedule.ModifiedOn = DateTime.Now;
                schedule.LastAction = System.Guid.NewGuid().ToString();

                DateTime request_on_value = DateTime.Today;
                // The format pairs the 12-hour hh field with the tt designator, and en-US sets the
                // AM/PM text it expects. If parsing fails, TryParseExact sets the out value to
                // DateTime.MinValue, replacing the DateTime.Today set above.
                DateTime.TryParseExact(request_on, "yyyy/MM/dd hh:mm:ss tt", cul, DateTimeStyles.None, out request_on_value);

                DateTime from_date_value = DateTime.Today;
                DateTime.TryParseExact(from_date, "yyyy/MM/dd hh:mm:ss tt", cul, DateTimeStyles.None, out from_date_value);

                DateTime to_date_value = DateTime.Today;
                DateTime.TryParseExact(to_date, "yyyy/MM/dd hh:mm:ss tt", cul, DateTimeStyles.None, out to_date_value);

                schedule.IndentClaimRequestOn = request_on_value;
                schedule.FromDate = from_date_value;
                schedule.ToDate = to_date_value;
                // The literal text "undefined" is stored as an empty remark.
                schedule.Remark = remark=="undefined"? "": remark;
                schedule.StationID = station_id;
                schedule.Status = status;
                // Convert.ToDecimal turns a null string into 0. Text it cannot parse throws, and
                // the catch below turns that into an "Error~" result.
                schedule.TotalCost = Convert.ToDecimal(total_cost);

                // Only tracked updates appear in Updates, so the modified-member log is written
                // only when an existing header changed. A new header is an insert and is not
                // logged.
                var changelist = dc.GetChangeSet().Updates.OfType<EMR_IndentClaimRequest>().FirstOrDefault();
                if (changelist != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(dc.EMR_IndentClaimRequests.GetModifiedMembers(changelist).ToList(), claim_request_id, user_id))
                    {

                    }
                }

                dc.SubmitChanges();
                return ("Success~" + schedule.IndentClaimRequestID);
            }
            catch (Exception ex)
            {
                return ("Error~" + ex.Message);
            }
        }

        public static string DeleteIndentClaimRequestItem(string claim_request_item_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                EMR_IndentClaimRequestItem schedule = new EMR_IndentClaimRequestItem();

                // Only active items match, so deleting the same item a second time returns
                // "Error~We can't find".
                schedule = db.EMR_IndentClaimRequestItems.Where(c => c.IndentClaimRequestItemID == claim_request_item_id && c.Active==true).FirstOrDefault<EMR_IndentClaimRequestItem>();
                if (schedule == null)
                {
                    return "Error~We can't find";
                }

                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = System.Guid.NewGuid().ToString();
                
                // ContinueOnConflict tries every pending change and reports all conflicts together
                // in one exception, which the catch returns as text.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                EMR_IndentClaimRequest claim_request_record = db.EMR_IndentClaimRequests.Where(c => c.Active == true && c.IndentClaimRequestID == schedule.IndentClaimRequestID).FirstOrDefault<EMR_IndentClaimRequest>();
                if (claim_request_record != null)
                {
                    // Recomputes the total from the parent's remaining active items. For example,
                    // with items of 10 and 15 where the 15 was just deactivated, the new total is
                    // 10. If no active items remain, the SQL sum is null and ?? sets the total to
                    // 0.
                    claim_request_record.TotalCost = db.EMR_IndentClaimRequestItems.Where(c => c.Active == true && c.IndentClaimRequestID == claim_request_record.IndentClaimRequestID).Select(c => c.TotalCost).Sum() ?? 0;
                    db.SubmitChanges();
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string DeleteIndentClaimRequest(string claim_request_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                EMR_IndentClaimRequest schedule = new EMR_IndentClaimRequest();

                // Only an active header matches, so a header already deleted returns "Error~We
                // can't find".
                schedule = db.EMR_IndentClaimRequests.Where(c => c.IndentClaimRequestID == claim_request_id && c.Active==true).FirstOrDefault<EMR_IndentClaimRequest>();
                if (schedule == null)
                {
                    return "Error~We can't find";
                }

                schedule.Active = false;
                schedule.ModifiedOn = DateTime.Now;
                schedule.ModifiedBy = user_id;
                schedule.LastAction = System.Guid.NewGuid().ToString();

                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                // Items are loaded after the header has been saved as inactive. Each item is then
                // submitted on its own, so an exception partway through leaves the header and the
                // earlier items inactive.
                List<EMR_IndentClaimRequestItem> emr_lcrq_items = db.EMR_IndentClaimRequestItems.Where(c => c.Active == true && c.IndentClaimRequestID == schedule.IndentClaimRequestID).ToList();
                
                foreach(EMR_IndentClaimRequestItem i in emr_lcrq_items)
                {
                    i.Active = false;
                    i.ModifiedOn = DateTime.Now;
                    i.ModifiedBy = user_id;
                    i.LastAction = System.Guid.NewGuid().ToString();

                    db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                }
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Throws when read access is denied. Returns null when no active view row has the given
        /// ID.
        /// </summary>
        public static EMR_IndentClaimRequestView GetIndentClaimRequest(string indent_claim_request_id,string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");

            var dc = new LINQ_EMRDataContext();
            return dc.EMR_IndentClaimRequestViews.Where(c => c.IndentClaimRequestID == indent_claim_request_id && c.Active == true).FirstOrDefault<EMR_IndentClaimRequestView>();
        }


    }
}
