/*
 * Manages system user accounts through the LINQ to SQL SYSTEM data context, plus the user's
 * station links in the EMR context. Every public method first asks
 * Controller_User_Access.CheckProgramAccess whether the caller identified by RequestID may perform
 * an action ("create", "update", "delete" or "read") on the SYSTEM program. Results are mostly
 * plain strings whose prefix before '~' ("Success", "Error", "1", "0") tells the caller the
 * outcome, so callers split on that character. Each method opens its own data context, and no
 * state is kept between calls. Deletion only sets Active to false, and every read filters on
 * Active == true, so removed users disappear from all lookups.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.SYSTEM.LINQS;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    /// <summary>
    /// Holds only static members; the single shared value is the program code used for permission
    /// checks.
    /// </summary>
    public class Controller_SysUser
    {
        /// <summary>
        /// Passed as the program code to every access check, so all methods here are gated by the
        /// same program's rights.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// Creates a user when sysuser_id is null or empty and updates an existing active user
        /// otherwise. It returns "Success~" plus the UserID, "Error~" plus a message, or a
        /// permission text that begins with " Error :" instead of "Error~".
        /// </summary>
        public static string Save_User(string sysuser_id, string user_id, string sysuser_code, string sysuser_name, string dept_id, string station_id, string role_id, string password, string email, string remark, string RequestID, string Addition_ID,string warehouse
           ,string mobile,string is_login,string device_type,string address,string NRC)
        {
            try
            {
                LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
                SysUser row = new SysUser();

                // Looks up the active user with the given ID. In the create path the ID is empty
                // or null, so a row is found only if an active record matches that value; that
                // case is reported as a duplicate.
                row = dob.SysUsers.Where(c => c.UserID == sysuser_id && c.Active == true).FirstOrDefault();
                
                if (sysuser_id == "" || sysuser_id == null)
                {
                    if (row == null)
                    {
                        // The create right is checked only on the create path; updates check
                        // "update" instead.
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        {
                            return " Error : You don't have permission to create record";
                        }

                        // The password is encrypted only when a user is created; the update path
                        // never assigns Password.
                        string encrypt_password = Controller_TextEncryption.Encrypt(password, "");

                        // The new row gets a fresh GUID string as its UserID. LastAction is also a
                        // GUID here and is replaced again further down.
                        row = new SysUser
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now
                            ,
                            Active = true,
                            UserID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString(),
                            Password = encrypt_password,
                        };

                        dob.SysUsers.InsertOnSubmit(row);

                        // Puts the generated ID into sysuser_id so that later steps use the new
                        // user's ID.
                        sysuser_id = row.UserID;
                    }
                    else
                    {
                        return "Error~Duplicate User Code";
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    // If the user to update is missing or inactive, this throws; the catch below
                    // turns it into "Error~System cannot find the record".
                    if (row == null) throw new Exception("System cannot find the record");
                }

                // From here on, both paths share the same steps: audit stamps and field copies
                // apply to the new row and to the loaded row alike.
                row.ModifiedBy = user_id;
                row.ModifiedOn = DateTime.Now;
                row.LastAction = System.Guid.NewGuid().ToString();


                // A null or empty email is stored as "".
                row.Email = string.IsNullOrEmpty(email) ? "" : email;
                row.RoleID = role_id;
                row.UserCode = sysuser_code;
                row.UserName = sysuser_name;
                row.DepartmentID = dept_id;
                row.StationID = station_id;
                row.Note = remark;
                // These assignments run on every save, create or update. LastLogin becomes the
                // current time, IsLogIn is reset to false, DeviceType and LandingPage become "",
                // and all the Allow flags plus EnableTouch are set to true.
                row.LastLogin = DateTime.Now;
                row.EnableTouch = true;
                row.LandingPage = "";
                row.AllowBlackList = true;
                row.AllowArrival = true;
                row.AllowDeparture = true;
                row.AllowInterpol = true;
                row.AllowCenter = true;
                row.IsLogIn = false;
                row.DeviceType = "";
                row.Address = address;
                row.NRC = NRC;


                // Only a loaded row that was changed appears in the change set's Updates; a new
                // row sits in Inserts, so creation writes no update log. GetModifiedMembers yields
                // the original and current value of each changed column, and these go to the log
                // with the user's ID and the acting user. The log result does not affect the save.
                var updt_row = dob.GetChangeSet().Updates.OfType<SysUser>().FirstOrDefault();
                if (updt_row != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(dob.SysUsers.GetModifiedMembers(updt_row).ToList<System.Data.Linq.ModifiedMemberInfo>(), sysuser_id, user_id))
                    {
                    }
                }

                // Commits the insert or update in one submit. An exception here is returned as
                // "Error~" plus its message.
                dob.SubmitChanges();
                return "Success~" + row.UserID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Deactivates a user and all of that user's active EMR station links, and returns
        /// "Success~" or an error string.
        /// </summary>
        public static string Delete_User(string sysuser_id, string user_id, string RequestID)
        {
            // There are two separate contexts, so the user and the station links are committed by
            // two different SubmitChanges calls. If the second submit fails, the user stays
            // inactive.
            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            LINQ_EMRDataContext dob_emr = new LINQ_EMRDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record";
                }

                SysUser row = new SysUser();

                row = dob.SysUsers.Where(c => c.UserID == sysuser_id && c.Active == true).FirstOrDefault();

                // The active station links are loaded before the null check, so this query runs
                // even when the user is not found.
                var row_emr = dob_emr.EMR_StationUsers.Where(d => d.UserID == sysuser_id && d.Active == true).ToList();

                if (row == null)
                {
                    // When no active user matches, nothing is changed in either context.
                    return "Error~We can't find";
                }

                row.Active = false;
                row.ModifiedOn = DateTime.Now;
                row.ModifiedBy = user_id;
                row.LastAction = System.Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL tries every update and reports all
                // concurrency conflicts together by throwing ChangeConflictException, which the
                // catch returns as text.
                dob.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                // Each link gets the same deactivation and audit stamps as the user. Each link
                // also gets its own new LastAction GUID.
                foreach (var r in row_emr)
                {
                    r.Active = false;
                    r.ModifiedOn = DateTime.Now;
                    r.ModifiedBy = user_id;
                    r.LastAction = System.Guid.NewGuid().ToString();
                }

                dob_emr.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Unlike the JSON list methods, a failed permission check throws here instead of returning
        /// text. The method returns null when no active user has the ID.
        /// </summary>
        public static SysUserView GetUser(string sysuser_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            var row = dob.SysUserViews.Where(c => c.UserID == sysuser_id && c.Active == true).FirstOrDefault();

            return row;
        }
     
        /// <summary>
        /// Lists active users in one fixed department, sorted by UserName, as a JSON array of
        /// objects with eight fields. The department is selected by the hard-coded DepartmentID
        /// below.
        /// </summary>
        public static string GetAllUserJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            // The projection into SysUserView limits the SQL query to these columns. Fields
            // outside the list keep their defaults in the resulting objects.
            var rows = dob.SysUserViews.Where(c => c.Active == true && c.DepartmentID == "7a15c82a-ca49-4ef7-8b97-747e027f0e5d").OrderBy(c => c.UserName).Select(c => new SysUserView
            {
                UserID = c.UserID,
                UserName = c.UserName,
                DepartmentID = c.DepartmentID,
                UserCode = c.UserCode,
                Note = c.Note,
                DepartmentName = c.DepartmentName,
                StationID = c.StationID,
                StationName = c.StationName
            }).ToList();

            // Each property assigned through dynamic becomes a JSON property in assignment order.
            // An empty result gives "[]", and Convert.ToString returns the JToken's indented JSON
            // text.
            dynamic json = new JArray();
            foreach (var r in rows)
            {
                dynamic o = new JObject();
                o.UserID = r.UserID;
                o.UserName = r.UserName;
                o.UserCode = r.UserCode;
                o.DepartmentID = r.DepartmentID;
                o.Note = r.Note;
                o.DepartmentName = r.DepartmentName;
                o.StationID = r.StationID;
                o.StationName = r.StationName;

                json.Add(o);
            }

            return Convert.ToString(json);
        }

        /// <summary>
        /// The complement of GetAllUserJSON: all active users whose DepartmentID differs from that
        /// same fixed value, in the same eight-field shape.
        /// </summary>
        public static string GetAllSSBHOUserJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            var rows = dob.SysUserViews.Where(c => c.Active == true && c.DepartmentID != "7a15c82a-ca49-4ef7-8b97-747e027f0e5d").OrderBy(c => c.UserName).Select(c => new SysUserView
                {
                    UserID = c.UserID,
                    UserName = c.UserName,
                    DepartmentID = c.DepartmentID,
                    UserCode = c.UserCode,
                    Note = c.Note,
                    DepartmentName = c.DepartmentName,
                    StationID = c.StationID,
                    StationName = c.StationName
                }).ToList();

            dynamic json = new JArray();
            foreach (var r in rows)
            {
                dynamic o = new JObject();
                o.UserID = r.UserID;
                o.UserName = r.UserName;
                o.UserCode = r.UserCode;
                o.DepartmentID = r.DepartmentID;
                o.Note = r.Note;
                o.DepartmentName = r.DepartmentName;
                o.StationID = r.StationID;
                o.StationName = r.StationName;

                json.Add(o);
            }

            return Convert.ToString(json);
        }

        /// <summary>
        /// Selects users by an exact match on RoleName. Renaming the role elsewhere would make this
        /// list empty without any error.
        /// </summary>
        public static string GetAllLeaveUserJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            var rows = dob.SysUserViews.Where(c => c.Active == true && c.RoleName == "Medical Leave Officer").OrderBy(c => c.UserName).Select(c => new SysUserView
            {
                UserID = c.UserID,
                UserName = c.UserName,
                DepartmentID = c.DepartmentID,
                UserCode = c.UserCode,
                Note = c.Note,
                DepartmentName = c.DepartmentName,
                StationID = c.StationID,
                StationName = c.StationName
            }).ToList();

            dynamic json = new JArray();
            foreach (var r in rows)
            {
                dynamic o = new JObject();
                o.UserID = r.UserID;
                o.UserName = r.UserName;
                o.UserCode = r.UserCode;
                o.DepartmentID = r.DepartmentID;
                o.Note = r.Note;
                o.DepartmentName = r.DepartmentName;
                o.StationID = r.StationID;
                o.StationName = r.StationName;

                json.Add(o);
            }

            return Convert.ToString(json);
        }
        /// <summary>
        /// Returns all active users with five more fields than the other lists: RoleID, RoleName,
        /// Email, Address and NRC.
        /// </summary>
        public static string GetAllUserDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            var rows = dob.SysUserViews.Where(c => c.Active == true).OrderBy(c => c.UserName).Select(c => new SysUserView
            {
                UserID = c.UserID,
                UserName = c.UserName,
                DepartmentID = c.DepartmentID,
                UserCode = c.UserCode,
                Note = c.Note,
                DepartmentName = c.DepartmentName,
                StationID = c.StationID,
                StationName = c.StationName,
                RoleID = c.RoleID,
                RoleName = c.RoleName,
                Email = c.Email,
                Address = c.Address,
                NRC = c.NRC
            }).ToList();

            dynamic json = new JArray();
            foreach (var r in rows)
            {
                dynamic o = new JObject();
                o.UserID = r.UserID;
                o.UserName = r.UserName;
                o.UserCode = r.UserCode;
                o.DepartmentID = r.DepartmentID;
                o.Note = r.Note;
                o.DepartmentName = r.DepartmentName;
                o.StationID = r.StationID;
                o.StationName = r.StationName;
                o.RoleID = r.RoleID;
                o.RoleName = r.RoleName;
                o.Email = r.Email;
                o.Address = r.Address;
                o.NRC = r.NRC;

                json.Add(o);
            }

            return Convert.ToString(json);
        }
        /// <summary>
        /// Returns active departments as JSON and throws on missing read rights. With no OrderBy,
        /// row order is whatever the database returns.
        /// </summary>
        public static string GetAllDepartmentJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            var rows = dob.SysUserDepartmentViews.Where(c => c.Active == true).Select(c => new SysUserDepartmentView
            {
                DepartmentID = c.DepartmentID,
                DepartmentCode = c.DepartmentCode,
                Note = c.Note,
                DepartmentName = c.DepartmentName
            }).ToList();

            dynamic json = new JArray();
            foreach (var r in rows)
            {
                dynamic o = new JObject();
                o.DepartmentID = r.DepartmentID;
                o.DepartmentCode = r.DepartmentCode;
                o.Note = r.Note;
                o.DepartmentName = r.DepartmentName;

                json.Add(o);
            }

            return Convert.ToString(json);
        }

        /// <summary>
        /// Searches active users whose UserCode or UserName contains the text, which LINQ to SQL
        /// turns into LIKE patterns. Only the UserIDs are fetched from the database.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();

            var rows = dob.SysUsers.Where(c => (c.UserCode.Contains(search_text) || c.UserName.Contains(search_text)) && c.Active == true).Select(c => c.UserID).ToList();

            // Exactly one match returns "1~" plus its UserID so the caller can open it directly.
            // Zero or several matches return "0~" plus a count message.
            if (rows.Count == 1)
            {
                return "1~" + rows[0];		// single result
            }
            else
            {
                // "N0" adds culture-specific grouping and no decimals. For example, 1234 matches
                // give "0~Found 1,234 record(s)." under an English culture.
                return string.Format("0~Found {0} record(s).", rows.Count.ToString("N0"));
            }
        }

    }
}
