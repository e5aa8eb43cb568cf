/*
 * Serves the store-issue workflow, in which stock is issued against a material request (MR), and
 * returns results as JSON or as "~"-separated status strings. Each public method first checks the
 * caller's rights for the "ISSUE" program with the read, create, update or delete action through
 * Controller_User_Access, then opens its own LINQ to SQL contexts. SaveIssue creates an issue plus
 * one issue item for each open MR line, or updates an existing issue, and in both cases recomputes
 * the MR header status. ResetIssueItemAndMrItem reverses one issue item's quantities back onto its
 * MR line and then asks Controller_StockRequest to refresh the request. Deletion only flags rows
 * inactive, and every query filters on Active, so flagged rows drop out of later reads.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// Static helpers only; no instance state is kept, and each call works on fresh data contexts.
    /// </summary>
    public class Controller_INVStoreIssue
    {
        /// <summary>
        /// Program code passed to every access check, so all methods share one permission entry.
        /// </summary>
        static string AccessProgramCode = "ISSUE";

        /// <summary>
        /// Averages visit rows per day with visits at one station over the window from one month
        /// ago through today, both ends inclusive by date. It counts visit rows, not distinct
        /// patients, so a patient seen twice counts twice. Integer division truncates: 125 visits
        /// over 20 visit days gives 6.
        /// </summary>
        public static int GetAveragePatientCount(string StationID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_EMRDataContext dbemr = new LINQ_EMRDataContext();
            int day_count = 0, patient_count =0;
            DateTime currentDate = DateTime.Now;

            DateTime lastDayOfMonth = currentDate.AddMonths(-1);
            day_count = dbemr.EMR_VisitViews
                .Where(c =>c.Active == true && c.VisitOn.Value.Date >= lastDayOfMonth.Date && c.VisitOn.Value.Date <= currentDate.Date && c.StationID == StationID)
                .Select(p => p.VisitOn.Value.Date)
                .Distinct()
                .Count(); /* determined by stationid */

            patient_count = dbemr.EMR_VisitViews.Where(c => c.Active == true && c.VisitOn.Value.Date >= lastDayOfMonth.Date && c.VisitOn.Value.Date <= currentDate.Date && c.StationID == StationID)
                .Select(p => p.PatientID).Count(); /* determined by stationid */

            // Guards the division: a station with no visits in the window returns 0 instead of
            // throwing.
            if(patient_count == 0 || day_count == 0) { return 0; }

            return (patient_count/day_count);
        }

        public static string GetAllIssueJSON(string RequestID, string from_date,string to_date,string search_date,string search_period)
        {
           
            // A denied read returns a plain "Error : ..." text instead of a JSON array.
            if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // If parsing fails, TryParseExact sets the out value to DateTime.MinValue, replacing
            // the Today default, so a bad date matches no issues.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", enUS, System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", enUS, System.Globalization.DateTimeStyles.None, out to_date_search);

            // search_period "true" selects the inclusive range from_date..to_date, and "false"
            // selects only from_date; any other value matches nothing. to_date is read only in
            // range mode.
            var items = db.INV_StoreIssueViews.Where(c => ((search_period == "true" && c.IssueOn.Value.Date >= from_date_search.Date && c.IssueOn.Value.Date <= to_date_search.Date) ||
                                                                        (search_period == "false" && c.IssueOn.Value.Date == from_date_search.Date)) &&  c.Active == true).ToList();

            var j_array = new Newtonsoft.Json.Linq.JArray();
            

            foreach (var x in items)
            {
                dynamic detail = new Newtonsoft.Json.Linq.JObject();
                detail.IssueID  = x.IssueID;
                detail.IssueNo = x.IssueNo;
                detail.MRNo = x.MRNo;
                detail.IssueOn = x.IssueOn;
                detail.IssuePersonName = x.IssuePersonName;
                detail.LocationName = x.LocationName;
                detail.StationName = x.StationName;
                detail.Remark = x.Remark;
                // Leading spaces make these statuses compare lower as ordinal text: "   New" sorts
                // before " Issued", which sorts before unpadded values such as "Rejected".
                if (x.IssueStatus == "New")
                {
                    detail.IssueStatus = "   " + x.IssueStatus;
                }
                else if (x.IssueStatus == "Issued")
                {
                    detail.IssueStatus = " " + x.IssueStatus;
                }
                else
                {
                    detail.IssueStatus = x.IssueStatus;
                }

                j_array.Add(detail);

            }

            return j_array.ToString();


        }
       

        /// <summary>
        /// Returns null both when access is denied and when nothing matches, so callers cannot tell
        /// the two apart.
        /// </summary>
        public static INV_StoreIssueView GetIssueDetail(string issue_id,string RequestID)
        {
            if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return null; 
            }
            LINQ_INVDataContext db = new LINQ_INVDataContext();

            // The id is matched against IssueID or MRID, so an MR id also finds its first active
            // issue.
            var issue = db.INV_StoreIssueViews.Where(c=> (c.IssueID == issue_id || c.MRID == issue_id) && c.Active == true).FirstOrDefault();
            return issue;


        }


        /// <summary>
        /// Soft delete: the issue row is kept, marked inactive, and stamped with the user and a new
        /// LastAction GUID. Its issue items and MR quantities are left as they are.
        /// </summary>
        public static string DeleteIssue(string issue_id,string user_id, string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();

            try
            {
                // The check sits inside the try, so an exception it throws comes back as an
                // "Error~" string.
                if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record";
                }

                INV_StoreIssue issue = new INV_StoreIssue();

                issue = db.INV_StoreIssues.Where(c => c.IssueID == issue_id && c.Active == true).FirstOrDefault();

                if (issue == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    issue.Active = false;
                    issue.ModifiedOn = DateTime.Now;
                    issue.ModifiedBy = user_id;
                    issue.LastAction = Guid.NewGuid().ToString();

                    
                }

                // ContinueOnConflict attempts every pending update before raising a conflict
                // exception, which the catch turns into "Error~" plus the message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }


        }



        /// <summary>
        /// Undoes one issue item: the quantities it took off its MR line are given back, the item's
        /// issue quantities are zeroed, and the stock request for that MR is refreshed. The item's
        /// audit fields are stamped with RequestID, not a separate user id.
        /// </summary>
        public static string ResetIssueItemAndMrItem(string issue_id,string Issue_item_id, string RequestID)
        {
            int default_unit_conversion = 1;

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_MasterDataContext mdb = new LINQ_MasterDataContext();

            try
            {
                if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                {
                    return " Error : You don't have permission to update this record";
                }


                INV_StoreIssueItem IssueItem = new INV_StoreIssueItem();
                IssueItem = db.INV_StoreIssueItems.Where(c => c.IssueItemID == Issue_item_id && c.Active == true).FirstOrDefault();

                // These stamps are only saved if the issue is also found, because the not-found
                // branch returns without SubmitChanges.
                if (IssueItem != null)
                {
                    IssueItem.ModifiedBy = RequestID;
                    IssueItem.ModifiedOn = DateTime.Now;
                    IssueItem.LastAction = RequestID;
                }
                
                INV_StoreIssue issue = new INV_StoreIssue();
                issue = db.INV_StoreIssues.Where(c => c.IssueID == issue_id && c.Active == true).FirstOrDefault();


                if (IssueItem != null && issue != null)
                {
                    INV_MRItem mr = new INV_MRItem();

                    // The MR line is found through the item's RefID, which SaveIssue sets to the
                    // MRItemID, and must belong to the issue's MR.
                    mr = db.INV_MRItems.Where(c => c.MRItemID == IssueItem.RefID && c.MRID == issue.MRID && c.Active == true).FirstOrDefault();

                    mr.ModifiedBy = RequestID;
                    mr.ModifiedOn = DateTime.Now;
                    mr.LastAction = RequestID;

                    // Example: IssuedQty 5, RejectQTY 1 and OtherIssue 2 lower mr.IssueQty by 8
                    // and raise mr.RemainQty by 8. Both lines must run before the zeroing below,
                    // which clears these inputs.
                    mr.IssueQty = mr.IssueQty - (((IssueItem.IssuedQty) + (IssueItem.RejectQTY)) + (IssueItem.OtherIssue));
                    mr.RemainQty = mr.RemainQty + ((IssueItem.IssuedQty) + (IssueItem.RejectQTY) + (IssueItem.OtherIssue));

                    IssueItem.IssuedQty = 0;
                    IssueItem.OtherIssue = 0;
                    IssueItem.TotalIssueQty = 0;
                    IssueItem.RejectQTY = 0;
                    IssueItem.OtherTotalIssueQty = 0;

                    // Picks the largest active conversion factor whose FromUOM is the item's unit,
                    // and falls back to 1 when there is none.
                    decimal? mr_default_unit_conversion = mdb.EMR_ItemUOMConversions.Where(c => c.Active == true && c.FromUOM == IssueItem.UnitID).OrderByDescending(c => c.Conversion).Select(c => c.Conversion).FirstOrDefault();
                    mr_default_unit_conversion = mr_default_unit_conversion == null ? default_unit_conversion : mr_default_unit_conversion;

                    // The item quantities were zeroed above, so the added sum is 0 here and
                    // TotalRemainQty equals RemainQty times the factor: RemainQty 10 with factor
                    // 12 gives 120.
                    mr.TotalRemainQty = (mr.RemainQty + ((IssueItem.IssuedQty) + (IssueItem.RejectQTY) + (IssueItem.OtherIssue))) * mr_default_unit_conversion;

                    // The quantity changes are committed before the stock request refresh, so they
                    // stay in the database even if the refresh then reports a failure.
                    db.SubmitChanges();

                    // Any result other than exactly "Success" is turned into an exception and
                    // returned as "Error~Inventory Stock Request Error.".
                    string check_mr_stock_request_status = Controller_StockRequest.update_stock_request("material request", mr.MRID);

                    if (check_mr_stock_request_status != "Success")
                    {
                        throw new Exception("Inventory Stock Request Error.");
                    }

                    return "Success~";
                }
                else
                {
                    return "Error~We can't find";
                }



            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }




        /// <summary>
        /// A null or empty issue_id means create and needs "create" access; otherwise it updates
        /// and needs "update" access. Both paths then set the header fields, recompute the MR
        /// status and commit everything in one SubmitChanges. Success returns "Success~id~number".
        /// </summary>
        public static string SaveIssue(string issue_id,string user_id,string issue_no,
            string mr_id,string issue_on,
            string status,
            string issue_by,
            string location_id,
            string station,
            string remark,
            string RequestID)
        {
            int default_unit_conversion = 1;  


            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_MasterDataContext mdb = new LINQ_MasterDataContext();

            try
            {
                INV_StoreIssue the_record = new INV_StoreIssue();

            if (issue_id == "" || issue_id == null)
            {
                if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                {
                    return " Error : You don't have permission to create record";
                }

                // ADD
                the_record = new INV_StoreIssue
                {
                    CreatedBy = user_id,
                    CreatedOn = DateTime.Now,
                    Active = true,
                    IssueID = System.Guid.NewGuid().ToString(),
                    IssueNo = Controller_RunningNo.GetNewRunningCode("IssueNo",user_id),
                    MRID = mr_id,
                    LastAction = System.Guid.NewGuid().ToString(),
                };
                


                db.INV_StoreIssues.InsertOnSubmit(the_record);

                // Add Issue Item

                issue_id = the_record.IssueID;

                // Insert Issue Item

                decimal stock_in_hand = 0;
                // Both stock figures are declared outside the loop, so an item with no summary row
                // keeps the value read for the item before it.
                decimal stock_in_station = 0;

                // Only active MR lines with something left to issue get an issue item; fully
                // issued lines are skipped.
                List<INV_MRItem> mr_items = db.INV_MRItems
                    .Where(c => c.MRID == mr_id && c.Active == true && c.RemainQty > 0)
                    .ToList();

                    // INSERT INTO DETAILS
                    foreach (var mr_item in mr_items)
                    {
                        // Get Stock In Hand

                        var inv = db.INV_Stock_Flow_Summary_By_Item(DateTime.Today, DateTime.Today, mr_item.ItemID, location_id, "")
                        .FirstOrDefault();

                        if (inv != null) { stock_in_hand = inv.Closing; }  // for General QTY

                        // Closing balance for the item at the chosen station for today, copied
                        // into StationBalanceQTY.
                        var inv_2 = db.INV_Stock_Flow_Summary(DateTime.Now.Date, DateTime.Now.Date, mr_item.ItemID, "", "", "", station, "")
                        .FirstOrDefault();

                        if (inv_2 != null) { stock_in_station = inv_2.Closing; }

                        INV_StoreIssueItem issue_item = new INV_StoreIssueItem();

                        issue_item.IssueItemID = System.Guid.NewGuid().ToString();
                        // RefID links the issue item back to its MR line, and
                        // ResetIssueItemAndMrItem later relies on this link.
                        issue_item.RefID = mr_item.MRItemID;
                        issue_item.ItemID = mr_item.ItemID;
                        issue_item.IssueID = the_record.IssueID;
                        issue_item.IssuedQty = 0;
                        issue_item.TotalIssueQty = 0;
                        // Items start with no quantities issued and with a unit factor of 1.
                        issue_item.DefaultUnitQty = default_unit_conversion;
                        issue_item.IssueBarcodes = "";
                        issue_item.IssuedUOM = "";
                        issue_item.LocationID = the_record.LocationID;
                        issue_item.GenericID = mr_item.GenericID;
                        issue_item.UnitID = mr_item.UnitID;
                        issue_item.IssueRemarks = "";
                        issue_item.CreatedBy = user_id;
                        issue_item.Active = true;
                        issue_item.CreatedOn = DateTime.Now;
                        issue_item.ModifiedBy = user_id;
                        issue_item.ModifiedOn = DateTime.Now;
                        issue_item.LastAction = user_id;
                        issue_item.StockInHand = stock_in_hand;
                        issue_item.OtherIssue = 0;
                        issue_item.OtherTotalIssueQty = 0;
                        issue_item.StationBalanceQTY = stock_in_station;
                        issue_item.RejectQTY = 0;

                        db.INV_StoreIssueItems.InsertOnSubmit(issue_item);
                    }
            }
            else
            {

                // UPDATE

                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    // The update lookup has no Active filter, so an issue removed by DeleteIssue
                    // can still be updated here.
                    the_record = db.INV_StoreIssues.Where(c => c.IssueID == issue_id).FirstOrDefault();
                    if (the_record == null) { throw new Exception("System cannot find the record"); }
                    
                }

                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");

                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = System.Guid.NewGuid().ToString();

                // Turns the URL-encoded apostrophe "%27" back into "'". A null remark throws, and
                // the catch returns that as an "Error~" string.
                the_record.Remark = remark.Replace("%27" ,"'");

                the_record.IssueStatus = status;
                DateTime atm_issuer_datetime = DateTime.Today;
                // Expects text such as "2024/03/05 02:30:00 PM". A failed parse leaves
                // DateTime.MinValue, whose year 1 fails the year check below, so the current time
                // is used.
                DateTime.TryParseExact(issue_on, "yyyy/MM/dd hh:mm:ss tt", enUS, System.Globalization.DateTimeStyles.None, out atm_issuer_datetime);
                if (atm_issuer_datetime.Year <2000) { atm_issuer_datetime = DateTime.Now; };

                the_record.IssueOn = atm_issuer_datetime;
                the_record.LocationID = location_id;
                the_record.StationID = station;
                the_record.IssueBy = user_id;

                // Sums what is still left on the active lines of the MR given by mr_id, as stored
                // in the database before this save. A null sum becomes 0 through
                // Convert.ToDecimal.
                decimal? fixed_MR_status = db.INV_MRItems.Where(c => c.MRID == mr_id && c.Active == true).OrderBy(c=>c.CreatedOn).Select(c=>c.RemainQty).Sum();

                INV_MR MR_STS =  db.INV_MRs.Where(c => c.MRID == the_record.MRID && c.Active == true).FirstOrDefault();

                List<INV_StoreIssue> Check_mrid =  db.INV_StoreIssues.Where(c => c.MRID == the_record.MRID && c.Active == true).ToList();

                // A "Rejected" status always marks the MR Rejected. Otherwise, any quantity left
                // gives "Partial Issued" and none left gives "Issued". A negative remainder falls
                // through to the final branch, which also gives "Partial Issued".
                if(status != "Rejected" && Convert.ToDecimal(fixed_MR_status) > 0)
                {
                    MR_STS.MRStatus = "Partial Issued";
                }
                else if (status != "Rejected" && Convert.ToDecimal(fixed_MR_status) == 0)
                {
                    MR_STS.MRStatus = "Issued";
                }
                else if (status == "Rejected")
                {
                    MR_STS.MRStatus = "Rejected";
                }
                else
                {
                    MR_STS.MRStatus = "Partial Issued";
                }

                // System Log
                var modifyList = db.GetChangeSet().Updates.OfType<INV_StoreIssue>().FirstOrDefault();

                if (modifyList != null)
                {
                    // GetModifiedMembers gives each changed member with its original and current
                    // value, and it must be read before SubmitChanges clears the change set.
                    if (Controller_SystemLog.WirteUpdateLog(db.INV_StoreIssues.GetModifiedMembers(modifyList).ToList(), issue_id, user_id) == false)
                    {
                    }
                }

                db.SubmitChanges();
                return "Success~" + the_record.IssueID + "~" + the_record.IssueNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// Free-text search over issue number, status and remark on active issues. Exactly one hit
        /// returns "1~" plus its IssueID, so the caller can open it directly. Zero or several hits
        /// return "0~" plus a count message formatted with group separators, for example "0~Found
        /// 1,234 record(s).".
        /// </summary>
        public static string do_single_search(string search_text,string RequestID)
        {
            if(! Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return " Error : You don't have permission to view this record";
            }

            LINQ_INVDataContext db = new LINQ_INVDataContext();


            List<String> ls = db.INV_StoreIssues.Where(c =>(c.IssueNo.Contains(search_text) ||
                                                                   c.IssueStatus.Contains(search_text) ||
                                                                   c.Remark.ToString().Contains(search_text)) && c.Active == true
                                                                                    ).Select(c => c.IssueID).ToList();

            if (ls.Count == 1)
            {
                return "1~" + ls[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", ls.Count.ToString("N0"));
            }


        }


    }
}
