/*
 * Reads, searches, creates, edits and soft-deletes appointment configuration records and their
 * steps through a LINQ to SQL data context, checking program access under a fixed program code
 * before each operation. Each method builds its own data context, so calls share no state besides
 * that static code. The read and search methods throw when access is denied. Delete and save catch
 * every exception and return "Error~" plus the message, or a "Success~" string on success.
 * Deletion only sets Active to false, and the listing and search queries return active rows only.
 */
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;

using System.Data.Linq;


using System.Linq;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Globalization;
using Newtonsoft.Json;

using Newtonsoft.Json.Linq;



namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_AppointmentConfig
    {
        /// <summary>
        /// Passed to CheckProgramAccess together with the action word each method needs: "read",
        /// "create", "update" or "delete".
        /// </summary>
        private static string AccessProgramCode = "CRM";
        public static List<EMR_AppConfigView> GetAllAppConfig(string RequestID)
        {
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<EMR_AppConfigView> rtnResult = new List<EMR_AppConfigView>();
            // Results are ordered by AppConfigNo descending. GetAllAppConfigJSON orders by
            // CreatedOn instead.
            rtnResult = db.EMR_AppConfigViews.Where(c => c.Active == true).OrderByDescending(c => c.AppConfigNo).ToList();
            return rtnResult;
        }

        public static EMR_AppConfigView GetAppConfig(string appConfig_id, string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            EMR_AppConfigView rtnResult = new EMR_AppConfigView();
            // Returns null when no active row has this id, so a soft-deleted configuration looks
            // the same as a missing one.
            rtnResult = db.EMR_AppConfigViews.Where(c => c.AppConfigID == appConfig_id && c.Active == true).FirstOrDefault();
            return rtnResult;
        }


        /// <summary>
        /// Soft-deletes a configuration and its active steps. Returns "Success~", "Error~We can't
        /// find" or "Error~" plus an exception message.
        /// </summary>
        public static string DeleteAppConfig(string appConfig_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                // The check sits inside the try, so a denial comes back as "Error~No Access."
                // instead of being thrown to the caller.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                // The step flags changed here are only tracked by the context until SubmitChanges
                // runs. If the configuration lookup below fails, the early return discards them
                // and no step is deactivated.
                List<EMR_APPStep> appstepOB = db.EMR_APPSteps.Where(c => c.AppConfigID == appConfig_id && c.Active == true).ToList();

                foreach (EMR_APPStep item in appstepOB)
                {
                    item.Active = false;
                    item.ModifiedOn = DateTime.Now;
                    item.ModifiedBy = RequestID;
                    // LastAction receives a fresh GUID on every write, so each change leaves a
                    // distinct marker.
                    item.LastAction = Guid.NewGuid().ToString();
                }
                EMR_AppConfig appConfigOB = db.EMR_AppConfigs.Where(c => c.AppConfigID == appConfig_id && c.Active == true).FirstOrDefault();

                if (appConfigOB == null) return "Error~We can't find";
                appConfigOB.Active = false;
                appConfigOB.ModifiedOn = DateTime.Now;
                appConfigOB.ModifiedBy = RequestID;
                appConfigOB.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every pending update and then
                // throws a ChangeConflictException if any conflicted. The catch below turns that
                // into an "Error~" string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }


        /// <summary>
        /// A null or empty appConfig_id inserts a new record and needs "create" access. Any other
        /// value updates the existing record and needs "update" access. The result is "Success~"
        /// followed by the record id.
        /// </summary>
        public static string SaveAppConfig
            (string appConfig_id,
              string app_config_type,
              string app_config_sub_type,
              string remark,

            string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();

               

                EMR_AppConfig appConfig = new EMR_AppConfig();


                if (appConfig_id == "" || appConfig_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                    appConfig = new EMR_AppConfig
                    {

                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,

                        AppConfigID = Guid.NewGuid().ToString(),
                        AppConfigNo = Controller_RunningNo.GetNewRunningCode("AppConfig", RequestID),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_AppConfigs.InsertOnSubmit(appConfig);
                    appConfig_id = appConfig.AppConfigID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // The update lookup matches on the id alone, so an inactive record is found
                    // and edited as well.
                    appConfig = db.EMR_AppConfigs.Where(c => c.AppConfigID == appConfig_id).FirstOrDefault();
                    if (appConfig == null) throw new Exception("System cannot find the record");
                }


                // Both paths reach this point, so audit fields and user-entered values are set the
                // same way for inserts and updates.
                appConfig.ModifiedBy = RequestID;
                appConfig.ModifiedOn = DateTime.Now;
                appConfig.LastAction = Guid.NewGuid().ToString();

                appConfig.AppConfigType = app_config_type;
                appConfig.AppConfigSubType = app_config_sub_type; 
                appConfig.Remark = remark;

                // For a new record, the insert and these field values are written in the same
                // submit.
                db.SubmitChanges();
                return "Success~" + appConfig.AppConfigID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        public static string GetAllAppConfigDataJSON(string RequestID)
        {
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // The projection fills only six properties of new view objects. All other properties
            // keep their defaults in the serialized JSON. This output includes CreatedByCode,
            // which GetAllAppConfigJSON leaves out.
            List<EMR_AppConfigView> emrAppConfigOB = db.EMR_AppConfigViews.Where(c => c.Active == true)
                    .OrderByDescending(c => c.CreatedOn)
                    .Select(
                        c => new EMR_AppConfigView
                        {
                            AppConfigID = c.AppConfigID,
                            AppConfigNo = c.AppConfigNo,
                            AppConfigType = c.AppConfigType,
                            AppConfigSubType = c.AppConfigSubType,
                            Remark = c.Remark,
                            CreatedByCode = c.CreatedByCode
                        }).ToList();

            string rtnResult = new JavaScriptSerializer().Serialize(emrAppConfigOB);
            return rtnResult;
        }

        public static string GetAllAppConfigJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // A date that is null, empty or not in yyyy-MM-dd form falls back to today. For
            // example, from_date "2024-13-01" searches from today's date.
            if (!DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search)) from_date_search = DateTime.Today;
            if (!DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search)) to_date_search = DateTime.Today;
            // When search_period is "true", rows are kept if their created date lies between the
            // two dates inclusive. When it is "false", only rows created on from_date are kept.
            // Any other value matches no rows, and the result is "[]".
            List<EMR_AppConfigView> emrAppConfigOB = db.EMR_AppConfigViews
                    .Where(c => c.Active == true
                            && (
                                (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date)
                             || (search_period == "false" && c.CreatedOn.Date == from_date_search.Date)
                            )
                    ).OrderByDescending(c => c.CreatedOn)
                    .ToList();

            // The dynamic JObject creates each property on assignment, and data.ToString() returns
            // indented JSON text.
            dynamic data = new JArray();
            foreach (EMR_AppConfigView emr in emrAppConfigOB)
            {
                dynamic row = new JObject();
                row.AppConfigID = emr.AppConfigID;
                row.AppConfigNo = emr.AppConfigNo;
                row.AppConfigType = emr.AppConfigType;
                row.AppConfigSubType = emr.AppConfigSubType;
                row.Remark = emr.Remark;
                data.Add(row);
            }
            string rtnResult = data.ToString();
            return rtnResult;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            // This queries the table, not the view. Contains becomes a SQL LIKE match on any of
            // the four text columns.
            List<string> rtnResult = db.EMR_AppConfigs.Where(c => (
                                                             c.AppConfigNo.Contains(search_text)
                                                        ||   c.AppConfigType.Contains(search_text)
                                                        ||   c.AppConfigSubType.Contains(search_text)
                                                        ||   c.Remark.Contains(search_text))
                                                        && c.Active == true).Select(c => c.AppConfigID).ToList();
            // Exactly one match returns "1~" plus its id. Zero matches and several matches both
            // return the "0~Found N record(s)." form, with N formatted using the current culture's
            // group separators. For example, 1234 matches gives "0~Found 1,234 record(s)." under
            // en-US.
            if (rtnResult.Count == 1)
            {
                //Record found
                return "1~" + rtnResult[0];
            }
            else if (rtnResult.Count == 0)
            {
                //Not found any record
                return string.Format("0~Found {0} record(s).", rtnResult.Count.ToString("N0"));
            }
            else
            {
                //Record found
                return string.Format("0~Found {0} record(s).", rtnResult.Count.ToString("N0"));
            }

        }





    }
}
