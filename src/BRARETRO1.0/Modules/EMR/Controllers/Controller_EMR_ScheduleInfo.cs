/*
 * Stores and reads the time slots of a schedule in the EMR module, using a new LINQ to SQL data
 * context in each method. Every public method first checks program access for the "EMR" code with
 * an action of create, update, delete or read. The two write methods catch every exception and
 * return it as an "Error~message" string, while the read methods let the "No Access." exception
 * escape. Saving rejects a slot that overlaps another active slot of the same schedule and day,
 * deleting only clears the Active flag, and the read methods return only active rows, newest
 * first.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Linq;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Linq;
using BRARETRO.Controllers;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_ScheduleInfo
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static String AccessProgramCode = "EMR";
        /// <summary>
        /// Inserts a slot when scheduleInfo_id is null or empty, otherwise updates the matching
        /// row, and returns "Success~" followed by the row's ID. Times must match "yyyy/MM/dd
        /// hh:mm:ss tt" in US culture, where hh is a 12-hour clock, so "02:30:00 PM" reads as
        /// 14:30.
        /// </summary>
        public static String SaveScheduleInfoID(String scheduleInfo_id, String user_id, String schedule_id, String scheduleInfo_no, String day, String start_time, String end_time, String count, String RequestID)
        {
            try
            {
                var cxEMR = new LINQ_EMRDataContext();
                var rowScheduleInfo = new EMR_ScheduleInfo();

                // Parse the date and time inputs into DateTime objects
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                DateTime Start_Time = DateTime.Now;
                // TryParseExact always writes its out parameter, so the DateTime.Now start value
                // is replaced even on failure: a string that does not match becomes
                // DateTime.MinValue, and that value is what gets compared and saved.
                DateTime.TryParseExact(start_time, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out Start_Time);
                DateTime End_Time = DateTime.Now;
                DateTime.TryParseExact(end_time, "yyyy/MM/dd hh:mm:ss tt", culture, DateTimeStyles.None, out End_Time);

                // A null or empty ID selects the insert path. Any other value is treated as an
                // existing row's key.
                if (scheduleInfo_id == "" || scheduleInfo_id == null)
                {
                    // Two slots clash when the existing start is before the new end and the
                    // existing end is after the new start. Slots that only touch do not clash: an
                    // existing 09:00–10:00 and a new 10:00–11:00 pass, while a new 09:30–10:30 is
                    // rejected.
                    var chkDuplicate = cxEMR.EMR_ScheduleInfos.Where(c =>
                                                c.ScheduleID == schedule_id
                                                && c.Day == day
                                                && c.Active == true
                                                && c.ScheduleInfoID != scheduleInfo_id
                                                && ((c.StartTime < End_Time && c.EndTime > Start_Time)))
                                                .ToList();

                    if (chkDuplicate.Any())
                    {
                        throw new Exception("Duplicate Schedule Time!");
                    }

                    // The create check runs after the overlap check, so an overlapping request
                    // reports a duplicate even when the caller lacks create access.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");


                    // The new GUID string becomes the row key and is what the method returns. The
                    // LastAction value set here is replaced again before the save.
                    rowScheduleInfo = new EMR_ScheduleInfo
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ScheduleInfoID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    // The number is built from the count of every row of the schedule, inactive
                    // ones included. With 3 existing rows the new slot is "S-04". "D2" only pads
                    // to at least two digits, so a 100th row gets "S-100".
                    var chkSchedule_No = cxEMR.EMR_ScheduleInfos.Where(c => c.ScheduleID == schedule_id).ToList();
                    rowScheduleInfo.ScheduleInfoNo = "S-" + (chkSchedule_No.Count + 1).ToString("D2");


                    // The insert is only queued. Nothing is written until SubmitChanges runs
                    // below.
                    cxEMR.EMR_ScheduleInfos.InsertOnSubmit(rowScheduleInfo);
                    scheduleInfo_id = rowScheduleInfo.ScheduleInfoID; // Update the ID for response
                }
                else
                {
                    // On update, the access check comes before the row is loaded.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    rowScheduleInfo = cxEMR.EMR_ScheduleInfos.Where(c => c.ScheduleInfoID == scheduleInfo_id).FirstOrDefault();
                    // The lookup ignores Active, so an inactive row can still be found and
                    // updated.
                    if (rowScheduleInfo == null) throw new Exception("System cannot find the record");

                    // The row's own ID is excluded, so saving it with unchanged times does not
                    // count as overlapping itself.
                    var chkDuplicate = cxEMR.EMR_ScheduleInfos.Where(c =>
                                        c.ScheduleID == schedule_id
                                        && c.Day == day
                                        && c.Active == true
                                        && c.ScheduleInfoID != scheduleInfo_id
                                        && ((c.StartTime < End_Time && c.EndTime > Start_Time)))
                                        .ToList();

                    if (chkDuplicate.Any())
                    {
                        throw new Exception("Duplicate Schedule Time!");
                    }
                }

                // Update the record (either new or existing)
                rowScheduleInfo.ModifiedBy = user_id;
                rowScheduleInfo.ModifiedOn = DateTime.Now;
                // Each save stamps a fresh LastAction GUID, whether the row is new or existing.
                rowScheduleInfo.LastAction = Guid.NewGuid().ToString();
                rowScheduleInfo.ScheduleID = schedule_id;
                rowScheduleInfo.Day = day;
                rowScheduleInfo.StartTime = Start_Time;
                rowScheduleInfo.EndTime = End_Time;
                // A null count converts to 0. Non-numeric text throws, and the catch returns that
                // error before anything is submitted.
                rowScheduleInfo.Count = Convert.ToInt32(count);

                // A single SubmitChanges writes either the queued insert or the update, with all
                // the fields set above.
                cxEMR.SubmitChanges();

                // Return the ID of the saved record
                return "Success~" + rowScheduleInfo.ScheduleInfoID;
            }
            catch (Exception ex)
            {
                // Duplicate, access, lookup, conversion and database failures all reach the caller
                // only as this string.
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Soft delete. It finds the active row with the given ID, clears Active and stamps the
        /// modifier fields. A missing or already inactive ID returns "Error~We can't find" without
        /// writing anything.
        /// </summary>
        public static String DeleteScheduleInfo(String scheduleInfo_id, String user_id, String RequestID)
        {

            var cxEMR = new LINQ_EMRDataContext();
            var rowEMR = new EMR_ScheduleInfo();


            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                rowEMR = cxEMR.EMR_ScheduleInfos.Where(
                                c => c.ScheduleInfoID == scheduleInfo_id &&
                                c.Active == true).FirstOrDefault();

                if (rowEMR == null) return "Error~We can't find";

                rowEMR.Active = false;
                rowEMR.ModifiedOn = DateTime.Now;
                rowEMR.ModifiedBy = user_id;
                rowEMR.LastAction = Guid.NewGuid().ToString();


                // With ContinueOnConflict, LINQ to SQL tries every pending change before raising a
                // ChangeConflictException. That exception is caught below and returned as an error
                // string.
                cxEMR.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Returns the active slots of one schedule as a JSON array string, newest created first,
        /// or "[]" when there are none. An access failure throws instead of returning a string.
        /// </summary>
        public static String GetAllScheduleInfoDataJSONbyScheduleID(String schedule_id, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var cxEMR = new LINQ_EMRDataContext();


            // The projection copies only the columns needed. CreatedOn is kept for the sort but is
            // not written to the JSON.
            var sort = cxEMR.EMR_ScheduleInfoViews.Where(c => c.Active == true && c.ScheduleID == schedule_id)
                        .Select(c => new EMR_ScheduleInfoView()
                        {
                            ScheduleInfoID = c.ScheduleInfoID,
                            ScheduleID = c.ScheduleID,
                            ScheduleInfoNo = c.ScheduleInfoNo,
                            Day = c.Day,
                            StartTime = c.StartTime,
                            EndTime = c.EndTime,
                            Count = c.Count,
                            CreatedOn = c.CreatedOn
                        })
                        .OrderByDescending(c => c.CreatedOn)
                        .ToList();


            var jsonArray = new JArray();
            foreach (var c in sort)
            {
                var jsonObject = new JObject();
                jsonObject["ScheduleInfoID"] = c.ScheduleInfoID;
                jsonObject["ScheduleID"] = c.ScheduleID;
                jsonObject["ScheduleInfoNo"] = c.ScheduleInfoNo;
                jsonObject["Day"] = c.Day;
                // StartTime and EndTime are added as date values, not text, so their printed form
                // is decided by Json.NET when the array is serialized.
                jsonObject["StartTime"] = c.StartTime;
                jsonObject["EndTime"] = c.EndTime;
                jsonObject["Count"] = c.Count;
                jsonArray.Add(jsonObject);
            }

            // JArray.ToString produces indented JSON text.
            string json = jsonArray.ToString();
            return json;
        }

        /// <summary>
        /// Same result as the per-schedule method, but covering active slots of every schedule.
        /// </summary>
        public static String GetAllScheduleInfoDataJSON(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var db = new LINQ_EMRDataContext();


            var sort = db.EMR_ScheduleInfoViews.Where(c => c.Active == true)
                        .Select(c => new EMR_ScheduleInfoView()
                        {
                            ScheduleInfoID = c.ScheduleInfoID,
                            ScheduleID = c.ScheduleID,
                            ScheduleInfoNo = c.ScheduleInfoNo,
                            Day = c.Day,
                            StartTime = c.StartTime,
                            EndTime = c.EndTime,
                            Count = c.Count,
                            CreatedOn = c.CreatedOn
                        })
                        .OrderByDescending(c => c.CreatedOn)
                        .ToList();


            var jsonArray = new JArray();
            foreach (var c in sort)
            {
                var jsonObject = new JObject();
                jsonObject["ScheduleInfoID"] = c.ScheduleInfoID;
                jsonObject["ScheduleID"] = c.ScheduleID;
                jsonObject["ScheduleInfoNo"] = c.ScheduleInfoNo;
                jsonObject["Day"] = c.Day;
                jsonObject["StartTime"] = c.StartTime;
                jsonObject["EndTime"] = c.EndTime;
                jsonObject["Count"] = c.Count;
                jsonArray.Add(jsonObject);
            }

            string json = jsonArray.ToString();
            return json;
        }

        /// <summary>
        /// Returns the view row itself rather than JSON. It gives null when the ID is unknown or
        /// the row is inactive.
        /// </summary>
        public static EMR_ScheduleInfoView GetScheduleInfo(String RequestID, String ScheduleInfoID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            // The variable name aside, this is the EMR data context used everywhere else in the
            // class.
            var cxPayroll = new LINQ_EMRDataContext();

            return cxPayroll.EMR_ScheduleInfoViews.Where(
                    c => c.Active == true && c.ScheduleInfoID == ScheduleInfoID).FirstOrDefault();
        }

        /// <summary>
        /// An empty schedule_id searches all schedules and an empty searchText matches every active
        /// row. Otherwise a row matches when searchText is a substring of ScheduleInfoNo or Day, so
        /// "S-0" matches "S-03".
        /// </summary>
        public static String SearchScheduleInfoDataJSONFilterByScheduleID(String RequestID, string searchText, string schedule_id)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var cxEMR = new LINQ_EMRDataContext();


            var sort = cxEMR.EMR_ScheduleInfoViews.Where(c => c.Active == true &&
                        (string.IsNullOrEmpty(schedule_id) || c.ScheduleID == schedule_id) && // Filter only if schedule_id is provided
                        (string.IsNullOrEmpty(searchText) ||
                         c.ScheduleInfoNo.Contains(searchText) ||
                         c.Day.Contains(searchText)))
                        .Select(c => new EMR_ScheduleInfoView()
                        {
                            ScheduleInfoID = c.ScheduleInfoID,
                            ScheduleID = c.ScheduleID,
                            ScheduleInfoNo = c.ScheduleInfoNo,
                            Day = c.Day,
                            StartTime = c.StartTime,
                            EndTime = c.EndTime,
                            Count = c.Count,
                            CreatedOn = c.CreatedOn
                        })
                        .OrderByDescending(c => c.CreatedOn)
                        .ToList();


            // Builds the same JSON shape as the other list methods, so callers can read every list
            // the same way.
            var jsonArray = new JArray();
            foreach (var c in sort)
            {
                var jsonObject = new JObject();
                jsonObject["ScheduleInfoID"] = c.ScheduleInfoID;
                jsonObject["ScheduleID"] = c.ScheduleID;
                jsonObject["ScheduleInfoNo"] = c.ScheduleInfoNo;
                jsonObject["Day"] = c.Day;
                jsonObject["StartTime"] = c.StartTime;
                jsonObject["EndTime"] = c.EndTime;
                jsonObject["Count"] = c.Count;
                jsonArray.Add(jsonObject);
            }

            string json = jsonArray.ToString();
            return json;
        }
    }
}
