/*
 * Serves project records for the SYSTEM module: it reads active projects from a project view,
 * saves and soft-deletes rows in the project table, and returns lists as JSON text or short
 * tilde-separated status strings. Each public static method opens its own data context, so calls
 * share no state beyond the program code used for access checks. Each method asks
 * Controller_User_Access whether RequestID holds the read, create, update or delete right; read
 * methods throw when refused, while the write methods catch the refusal and return it as an
 * "Error~" string. Writes stamp ModifiedBy, ModifiedOn and a fresh LastAction GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Globalization;

using BRARETRO.Modules.SYSTEM.LINQS;
using BRARETRO.Controllers;


namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_Projects
    {
        /// <summary>
        /// Program code passed to every access check in this class; changing it moves all these
        /// operations under another program's permissions.
        /// </summary>
        static string AccessProgramCode = "SYSTEM";

        public static List<TIC_ProjectView> GetAllProject(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            // Only active rows are returned, sorted by ProjectCode; ToList runs the query
            // immediately so the list is filled before the context goes out of scope.
            var list = (from c in db.TIC_ProjectViews
                        where c.Active == true
                        orderby c.ProjectCode
                        select c).ToList();
            return list;
        }
        public static TIC_ProjectView GetProject(string pro_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            // Returns null when the ID is unknown or the project has been soft-deleted (Active
            // false).
            TIC_ProjectView record = (from c in db.TIC_ProjectViews
                                      where c.ProjectID == pro_id && c.Active == true
                                      select c).FirstOrDefault();
            return record;
        }
        public static string DeleteProject(string pro_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            TIC_Project record = new TIC_Project();
            try
            {
                // The check sits inside the try, so a refusal comes back as "Error~No Access."
                // instead of propagating as it does in the read methods.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                record = new TIC_Project();
                record = (from c in db.TIC_Projects
                          where c.ProjectID == pro_id && c.Active == true
                          select c).FirstOrDefault();
                // Unknown or already-deleted IDs return an error string without writing anything.
                if (record == null) { return "Error~We can't find"; }

                // Soft delete: the row stays in the table but drops out of every Active filter in
                // this class.
                record.Active = false;

                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                record.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, a concurrency conflict surfaces as a
                // ChangeConflictException after the attempt, which the catch turns into an
                // "Error~" message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveProject(string pro_id, string user_id, string title,
            string code,
            string start_on,
            string end_on,
            string company_id,
            string pro_type,
            string pro_status,
            string desc,
            string remark,
            string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

                TIC_Project record = new TIC_Project();
                // An empty or null pro_id selects the create path; any other value selects the
                // update path.
                if (pro_id == "" || pro_id == null)
                {
                    // Looks for an active project already using this code; finding one blocks the
                    // insert and returns an error string.
                    record = (from c in db.TIC_Projects
                              where c.ProjectCode == code && c.Active == true
                              && (pro_id == "" || (pro_id != "" && c.ProjectID != pro_id))
                              select c).FirstOrDefault();
                    if (record == null)
                    {
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");
                        // The new row gets a GUID as its ID and is queued for insert; pro_id is
                        // set to that ID so the rest of the method refers to the new project.
                        record = new TIC_Project();
                        record.CreatedBy = user_id;
                        record.CreatedOn = DateTime.Now;
                        record.Active = true;
                        record.ProjectID = Guid.NewGuid().ToString();
                        record.LastAction = Guid.NewGuid().ToString();

                        db.TIC_Projects.InsertOnSubmit(record);
                        pro_id = record.ProjectID;
                    }
                    else
                    {
                        if (record.ProjectCode == code) { return "Error~Duplicate Project Code"; }
                        else { return "Error1~Duplicate Title"; }
                    }
                }
                else
                {
                    // Updates need the "update" right and load the row by ID without an Active
                    // filter, so a soft-deleted project can still be edited here.
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    record = (from c in db.TIC_Projects
                              where c.ProjectID == pro_id
                              select c).FirstOrDefault();
                    if (record == null) throw new Exception("System cannot find the record");
                }

                // Both paths reach this point, so these assignments fill a new row and overwrite
                // an existing one alike.
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();
                record.ProjectCode = code;
                record.ProjectTitle = title;

                // TryParseExact writes DateTime.MinValue to the out variable on failure, so the
                // Today default never survives. A non-empty string that misses the "yyyy/M/d"
                // pattern falls back to Convert.ToDateTime under the current culture, which throws
                // on unparseable text and ends in the catch. A null or empty value leaves
                // MinValue.
                DateTime _start_on = DateTime.Today;
                DateTime.TryParseExact(start_on, "yyyy/M/d", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out _start_on);
                if (_start_on == DateTime.MinValue && !string.IsNullOrEmpty(start_on))
                {
                    _start_on = Convert.ToDateTime(start_on);
                }
                // Same parsing rules as the start date.
                DateTime _end_on = DateTime.Today;
                DateTime.TryParseExact(end_on, "yyyy/M/d", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out _end_on);
                if (_end_on == DateTime.MinValue && !string.IsNullOrEmpty(end_on))
                {
                    _end_on = Convert.ToDateTime(end_on);
                }
                record.StartOn = _start_on;
                record.EndOn = _end_on;

                record.CompanyID = company_id;
                record.ProjectType = pro_type;
                record.ProjectStatus = pro_status;

                record.Description = desc;
                // Null or empty remarks are stored as an empty string; otherwise literal "%27"
                // sequences, the percent-encoded apostrophe, are removed.
                record.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");

                // The change set lists only updated entities, so this is null for a new project
                // and no log is written on insert. For an edit, the modified members are read
                // before SubmitChanges, while the context still tracks the original values.
                var log = db.GetChangeSet().Updates.OfType<TIC_Project>().FirstOrDefault();
                if (log != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.TIC_Projects.GetModifiedMembers(log).ToList(), pro_id, user_id) == false)
                    {

                    }
                }

                db.SubmitChanges();
                // The project ID follows "Success~", which is how the caller learns the ID of a
                // newly created project.
                return "Success~" + record.ProjectID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllProjectJSON(string RequestID,
            string from_date, string to_date,
            string search_period,
            string search_date)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            // Dates must be "yyyy-MM-dd"; a missing or malformed value becomes DateTime.MinValue
            // rather than today.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"),
                DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"),
                DateTimeStyles.None, out to_date_search);

            // search_period must be exactly "true" for an inclusive StartOn range, or "false" for
            // StartOn equal to from_date; any other value matches no rows. Results are ordered by
            // title.
            var list = (from c in db.TIC_ProjectViews
                        where
                            ((search_period == "true" && c.StartOn >= from_date_search && c.StartOn <= to_date_search) ||
                            (search_period == "false" && c.StartOn == from_date_search))
                            && c.Active == true
                        orderby c.ProjectTitle
                        select c).ToList();

            var a = new Newtonsoft.Json.Linq.JArray();
            foreach (var et in list)
            {
                var m = new Newtonsoft.Json.Linq.JObject();
                m.Add("ProjectID", et.ProjectID);
                m.Add("ProjectTitle", et.ProjectTitle);
                m.Add("ProjectCode", et.ProjectCode);
                // ToShortDateString follows the server's current culture, so the date text in the
                // JSON depends on it.
                m.Add("StartOn", et.StartOn.ToShortDateString());
                m.Add("EndOn", et.EndOn.ToShortDateString());

                m.Add("CompanyName", et.CompanyName);
                m.Add("ProjectType", et.ProjectType);
                m.Add("ProjectStatus", et.ProjectStatus);
                m.Add("Description", et.Description);
                m.Add("Remark", et.Remark);

                a.Add(m);
            }

            return a.ToString();
        }

        public static string GetAllProjectDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            var list = (from c in db.TIC_ProjectViews
                        where c.Active == true
                        orderby c.ProjectCode
                        select c).ToList();

            var a = new Newtonsoft.Json.Linq.JArray();
            foreach (var et in list)
            {
                var m = new Newtonsoft.Json.Linq.JObject();
                m.Add("ProjectID", et.ProjectID);
                m.Add("ProjectTitle", et.ProjectTitle);
                m.Add("ProjectCode", et.ProjectCode);
                m.Add("StartOn", et.StartOn.ToShortDateString());
                m.Add("EndOn", et.EndOn.ToShortDateString());

                m.Add("CompanyName", et.CompanyName);
                m.Add("ProjectType", et.ProjectType);
                m.Add("ProjectStatus", et.ProjectStatus);
                m.Add("Description", et.Description);
                m.Add("Remark", et.Remark);
                // Priority appears only in this export; unlike GetAllProjectJSON, the list holds
                // every active project ordered by code, with no date filter.
                m.Add("Priority", et.Priority);

                a.Add(m);
            }

            return a.ToString();
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            // Matches search_text as a substring of title, code, company name or type among active
            // projects, and returns only their IDs.
            var list = (from c in db.TIC_ProjectViews
                        where (c.ProjectTitle.Contains(search_text) ||
                                c.ProjectCode.Contains(search_text) ||
                                c.CompanyName.Contains(search_text) ||
                                c.ProjectType.Contains(search_text))
                                && c.Active == true
                        select c.ProjectID).ToList();

            // Exactly one hit yields "1~" plus its ID. Zero or several hits yield "0~" with a
            // count formatted with group separators; for example, 1500 hits gives "Found 1,500
            // record(s)." under an en-US culture.
            if (list.Count == 1)
            {
                return "1~" + list[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
            }
        }
    }
}
