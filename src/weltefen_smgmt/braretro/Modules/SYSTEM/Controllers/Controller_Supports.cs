/*
 * Manages support records: listing, fetching, soft-deleting, saving, date-filtered JSON export and
 * a quick text search. Each public method first checks access through Controller_User_Access for
 * the "SYSTEM" program code and an operation ("read", "create", "update" or "delete"), then opens
 * its own LINQ_SYSTEMDataContext. Reads go through the TIC_SupportViews view and skip inactive
 * rows, while writes go through the TIC_Supports table. The read methods throw when access is
 * denied, whereas DeleteTeamSupport and SaveTeamSupport report every outcome as a "Success~..." or
 * "Error~message" string.
 */
namespace BRARETRO.Modules.SYSTEM.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using BRARETRO.Modules.SYSTEM.LINQS;
    using System.Globalization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using BRARETRO.Controllers;

    public class Controller_Supports
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";

        public static List<TIC_SupportView> GetAllTeamSupport(string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext s_dt = new LINQ_SYSTEMDataContext();

            // Inactive rows are excluded and the list is ordered by creation time, oldest first.
            return s_dt.TIC_SupportViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        public static TIC_SupportView GetTeamSupport(String support_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext s_dt = new LINQ_SYSTEMDataContext();
            // Returns null when no active record has this id, including one that has been
            // soft-deleted.
            TIC_SupportView items = s_dt.TIC_SupportViews.Where(c => c.SupportID == support_id && c.Active == true).FirstOrDefault();

            return items;
        }

        public static string DeleteTeamSupport(String support_id, String user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext s_dt = new LINQ_SYSTEMDataContext();
            TIC_Support items = new TIC_Support();
            string Result;
            try
            {
                // The check sits inside the try, so a denial comes back as "Error~No Access."
                // instead of an exception.
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false) { throw new Exception("No Access."); }

                // Only active rows match, so deleting an already deleted record returns the "can't
                // find" error.
                items = s_dt.TIC_Supports.Where(c => c.SupportID == support_id && c.Active == true).FirstOrDefault();
                if (items == null)
                {
                    Result = "Error~We can't find";
                    return Result;
                }   

                // Soft delete: the row stays in the table but drops out of every view-based read
                // because Active is false.
                items.Active = false;
                items.ModifiedOn = DateTime.Now;
                items.ModifiedBy = user_id;
                items.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts all updates before raising a
                // conflict exception, which the catch turns into an error string.
                s_dt.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                Result = "Success~";

            }
            catch (Exception ex)
            {
                Result = "Error~" + ex.Message;
            }

            return Result;
        }

        public static string SaveTeamSupport(string support_id, String user_id, String support_no, String support_date, String project_id, String request_by_info, String support_by_id, String module,
                String support_type, String is_remote, String is_site_visit, String duration, String support_desc, String support_status, String remark,
                String approved_by_id, String approved_on, string RequestID)
        {
            LINQ_SYSTEMDataContext s_dt;
            TIC_Support items;
            DateTime model_date;
            TIC_Support lst_model_ChangeLog;
            bool result;

            try
            {
                s_dt = new LINQ_SYSTEMDataContext();
                items = new TIC_Support();

                // An empty or null id means create, which needs "create" access; any other value
                // is an update, which needs "update" access.
                if (support_id == "" || support_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false) { throw new Exception("No Access."); }

                    // The new key is a fresh GUID, and the display number comes from
                    // Controller_RunningNo under the "SupportNo" key.
                    items = new TIC_Support
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        SupportID = Guid.NewGuid().ToString(),
                        SupportNo = Controller_RunningNo.GetNewRunningCode("SupportNo", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    s_dt.TIC_Supports.InsertOnSubmit(items);
                    // Reassigned so the success string and change log refer to the new record's
                    // id.
                    support_id = items.SupportID;
                }
                else
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false) { throw new Exception("No Access."); }

                    // Unlike the delete lookup, this does not filter on Active, so inactive
                    // records can still be edited.
                    items = s_dt.TIC_Supports.Where(c => c.SupportID == support_id).FirstOrDefault();

                    if (items == null) { throw new Exception("System cannot find the record"); }
                }

                // Both the create and update paths fall through to this shared assignment block.
                items.ModifiedBy = user_id;
                items.ModifiedOn = DateTime.Now;
                items.LastAction = Guid.NewGuid().ToString();

                // These conversions throw on bad text, for example a non "true"/"false" flag or a
                // duration above 32767 for Int16, and the catch returns the message as
                // "Error~...".
                items.SupportDate = Convert.ToDateTime(support_date);
                items.ProjectID = project_id;
                items.RequestByInfo = request_by_info;
                items.SupportByID = support_by_id;
                items.Module = module;
                items.SupportType = support_type;
                items.IsRemote = Convert.ToBoolean(is_remote);
                items.IsSiteVisit = Convert.ToBoolean(is_site_visit);
                items.Duration = Convert.ToInt16(duration);
                items.SupportDescription = support_desc;
                items.SupportStatus = support_status;
                items.Remark = remark;
                items.ApprovedBy = approved_by_id;
                model_date = DateTime.Today;
                // The format allows single-digit month and day. If parsing fails, TryParseExact
                // sets model_date to DateTime.MinValue, overwriting the Today default, so a blank
                // or malformed approval date is stored as MinValue.
                DateTime.TryParseExact(approved_on, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out model_date);
                if (model_date == DateTime.Today) { model_date = Convert.ToDateTime(model_date); }
                items.ApprovedOn = model_date;
                
                // The change set must be read before SubmitChanges, while original values are
                // still tracked. A new record appears under Inserts, not Updates, so only edits
                // are logged.
                var entChanges = s_dt.GetChangeSet();

                lst_model_ChangeLog = entChanges.Updates.OfType<TIC_Support>().FirstOrDefault();

                if (lst_model_ChangeLog != null)
                {
                    // GetModifiedMembers supplies each changed column with its original and
                    // current value for the log.
                    result = Controller_SystemLog.WirteUpdateLog(s_dt.TIC_Supports.GetModifiedMembers(lst_model_ChangeLog).ToList(), support_id, user_id);
                }

                s_dt.SubmitChanges();

                // Caller receives "Success~<SupportID>~<SupportNo>".
                return "Success~" + items.SupportID + "~" + items.SupportNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllTeamSupportJSON(string RequestID, string from_date, string to_date, string search_period)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext s_dt = new LINQ_SYSTEMDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // A failed parse sets the date to DateTime.MinValue, not the Today default set above.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            // A search_period of "true" keeps rows inside the inclusive from-to range. "false"
            // keeps rows whose SupportDate equals from_date exactly. Any other value matches no
            // rows.
            List<TIC_SupportView> items = s_dt.TIC_SupportViews.Where(c =>
                                            ((search_period == "true" && c.SupportDate >= from_date_search && c.SupportDate <= to_date_search) ||
                                             (search_period == "false" && c.SupportDate == from_date_search)) && c.Active == true).OrderBy(c => c.SupportNo).ToList();

            // Properties set on the dynamic JObject become JSON keys. With no matching rows, the
            // result is an empty array.
            dynamic arr_support = new JArray();
            dynamic data_support;

            foreach (var item in items)
            {
                data_support = new JObject();

                data_support.SupportID = item.SupportID;
                data_support.SupportNo = item.SupportNo;
                data_support.SupportDate = item.SupportDate;
                data_support.ProjectID = item.ProjectID;
                data_support.ProjectCode = item.ProjectCode;
                data_support.RequestByInfo = item.RequestByInfo;
                data_support.SupportByID = item.SupportByID;
                data_support.SupportName = item.SupportName;
                data_support.Module = item.Module;
                data_support.SupportType = item.SupportType;
                data_support.IsRemote = item.IsRemote;
                data_support.IsSiteVisit = item.IsSiteVisit;
                data_support.Duration = item.Duration;
                data_support.SupportDescription = item.SupportDescription;
                data_support.SupportStatus = item.SupportStatus;
                data_support.Remark = item.Remark;
                data_support.ApprovedBy = item.ApprovedBy;
                data_support.ApprovedOn = item.ApprovedOn;

                arr_support.Add(data_support);

            }

            return arr_support.ToString();
        }

        public static string do_single_search(String search_text, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext s_dt = new LINQ_SYSTEMDataContext();

            // Substring match on request info or support number, limited to active rows, returning
            // only ids.
            List<String> items = s_dt.TIC_SupportViews.Where(c =>
                                            (c.RequestByInfo.Contains(search_text) || c.SupportNo.Contains(search_text)) && c.Active == true)
                                            .Select(c => c.SupportID).ToList();

            // Exactly one hit returns "1~<id>" so the caller can open it directly.
            if (items.Count == 1)
            {
                return "1~" + items[0];
            }
            else
            {
                // Zero and several hits both land here. The count uses "N0" in the current
                // culture, so 1234 prints as "1,234" under en-US.
                return string.Format("0~Found {0} record(s).", items.Count.ToString("N0"));
            }
        }
    }
}
