/*
 * Manages user roles and their per-program permission flags through a LINQ to SQL data context
 * that each method creates for its own use. Most methods first ask
 * Controller_User_Access.CheckProgramAccess whether the RequestID may perform an action ("create",
 * "update", "read" or "delete"), then query or change SysUserRoles, SysUserRoleViews or
 * Sys_UserRolePrograms. Writes go through SubmitChanges and report back as strings starting with
 * "Success~" or an error prefix, while list methods return JSON array text. Deleting a role only
 * marks it inactive, so the reads filter on Active.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_UserRole
    {
        /// <summary>
        /// Program code passed to every access check here except the one in SetProgramRoles, which
        /// uses "USER-ROLE".
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// Callers must handle two error formats: permission failures start with "Error : ", while
        /// duplicates and exceptions start with "Error~".
        /// </summary>
        public static string SaveUserRole(string record_id, string user_id, string role_name, string role_code, string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
                SysUserRole baa = new SysUserRole();
                // A null or empty record_id means create. Any other value means update an existing
                // role by RoleID.
                if (record_id == "" || record_id == null)
                {
                    // A role code may be reused only when no active role holds it. An inactive
                    // role with the same code does not block a new one.
                    baa = bsa.SysUserRoles.Where(c => c.RoleCode == role_code && c.Active == true).FirstOrDefault();
                    if (baa == null)
                    {
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        {
                            return "Error : You don't have permission to create this record.";
                        }
                        // RoleName and RoleCode are not set here because the shared assignments
                        // below fill them for both new and existing roles.
                        baa = new SysUserRole
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            RoleID = Guid.NewGuid().ToString(),
                            RoleMenu = "",
                            LastAction = Guid.NewGuid().ToString()
                        };
                        bsa.SysUserRoles.InsertOnSubmit(baa);
                    }
                    else
                    {
                        return "Error~Duplicate Country Code";
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    baa = bsa.SysUserRoles.Where(c => c.RoleID == record_id).FirstOrDefault();
                    if (baa == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                // Runs for both branches, so a new role also receives Modified fields and a second
                // LastAction GUID.
                baa.ModifiedBy = user_id;
                baa.ModifiedOn = DateTime.Now;
                baa.LastAction = Guid.NewGuid().ToString();
                baa.RoleName = role_name;
                baa.RoleCode = role_code;
                baa.RoleMenu = " ";

                // Entities queued with InsertOnSubmit appear in the change set's inserts, not its
                // updates, so only the update path finds an entity here and writes a log.
                SysUserRole chkLogforupdate = bsa.GetChangeSet().Updates.OfType<SysUserRole>().FirstOrDefault();

                if (chkLogforupdate != null)
                {
                    // GetModifiedMembers must run before SubmitChanges, because submitting accepts
                    // the changes and leaves no original values to compare.
                    System.Collections.Generic.List<ModifiedMemberInfo> after_change = bsa.SysUserRoles.GetModifiedMembers(chkLogforupdate).ToList();
                    if (Controller_SystemLog.WirteUpdateLog(after_change, record_id, user_id))
                    {
                    }
                }
                bsa.SubmitChanges();
                // For a new role this is the GUID generated above, which the caller can use as
                // record_id for later updates.
                return "Success~" + baa.RoleID;
            }
            catch (Exception ex)
            {
                // The not-found exception from the update path also ends here and becomes
                // "Error~System cannot find the record".
                return "Error~" + ex.Message;
            }
        }

        public static List<SYS_GetProgramRoleResult> GetProgramUserRole(string roleid, string RequestID)
        {
            // Unlike the string-returning methods, this one throws when access is denied, so
            // callers need a try/catch.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this record.");

            LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
            return bsa.SYS_GetProgramRole(roleid).ToList();
        }

        /// <summary>
        /// Upserts one role/program permission row and changes a single flag selected by type. For
        /// example, type "view" with data "false" sets AllowView to false.
        /// </summary>
        public static string SetProgramRoles(string role_id, string program_id, string type, string data, string RequestID)
        {
            try
            {
                if (!Controller_User_Access.CheckProgramAccess("USER-ROLE", RequestID, "update"))
                {
                    return "Error : You don't have permission to update this record.";
                }

                LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();

                Sys_UserRoleProgram baa = bsa.Sys_UserRolePrograms.Where(c => c.RoleID == role_id && c.ProgramID == program_id).FirstOrDefault();
                // A missing row is created on first use, even when type matches none of the four
                // branches; such a row is inserted with no flag set.
                if (baa == null)
                {
                    baa = new Sys_UserRoleProgram
                    {
                        RoleProgramID = Guid.NewGuid().ToString(),
                        RoleID = role_id,
                        ProgramID = program_id
                    };
                    bsa.Sys_UserRolePrograms.InsertOnSubmit(baa);
                }
                if (type == "create")
                {
                    // Only the exact string "true" grants the permission. Any other value,
                    // including "True" or null, revokes it.
                    if (data == "true")
                        baa.AllowCreate = true;
                    else
                        baa.AllowCreate = false;
                }
                else if (type == "view")
                {
                    if (data == "true")
                        baa.AllowView = true;
                    else
                        baa.AllowView = false;
                }
                else if (type == "update")
                {
                    if (data == "true")
                        baa.AllowUpdate = true;
                    else
                        baa.AllowUpdate = false;
                }
                else if (type == "delete")
                {
                    if (data == "true")
                        baa.AllowDelete = true;
                    else
                        baa.AllowDelete = false;
                }

                bsa.SubmitChanges();
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllUserRole(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to get this record.";

            LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
            // Returns a JSON array of {RoleID, RoleName, RoleCode} for active roles ordered by
            // name, or "[]" when there are none.
            List<SysUserRoleView> bqz = bsa.SysUserRoleViews.Where(c => c.Active == true).OrderBy(c => c.RoleName).ToList();

            JArray baa = new JArray();
            foreach (SysUserRoleView item in bqz)
            {
                dynamic baaa = new JObject();
                baaa.RoleID = item.RoleID;
                baaa.RoleName = item.RoleName;
                baaa.RoleCode = item.RoleCode;
                baa.Add(baaa);
            }
            return (baa.ToString());
        }
        public static string GetApprovalUserRole(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to get this record.";

            LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
            // Approval roles are picked by exact RoleName match, so renaming one of these roles
            // drops it from this list.
            List<SysUserRoleView> bqz = bsa.SysUserRoleViews.Where(c => c.Active == true &&
                                                                 (
                                                                 c.RoleName == "Director General" ||
                                                                 c.RoleName == "Medical Director" ||
                                                                 c.RoleName == "Medical Deputy Director" ||
                                                                 c.RoleName == "Deputy Director General" ||
                                                                 c.RoleName == "Medical Leave Officer"

								 )).OrderBy(c => c.RoleName).ToList();

            JArray baa = new JArray();
            foreach (SysUserRoleView item in bqz)
            {
                dynamic baaa = new JObject();
                baaa.RoleID = item.RoleID;
                baaa.RoleName = item.RoleName;
                baaa.RoleCode = item.RoleCode;
                baa.Add(baaa);
            }
            return (baa.ToString());
        }

        public static SysUserRoleView GetUserRole(string record_id, string RequestID)
        {
            LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
            // Returns null when no active role has this RoleID.
            return bsa.SysUserRoleViews.Where(c => c.RoleID == record_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteUserRole(string record_id, string user_id, string RequestID)
        {
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record.";
                }
                LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
                // Only active roles match, so deleting an already deleted role returns the "can't
                // find" error.
                SysUserRole baa = bsa.SysUserRoles.Where(c => c.RoleID == record_id && c.Active == true).FirstOrDefault();
                if (baa == null)
                {
                    return "Error~We can't find";
                }

                // Soft delete: the row stays and only leaves the active queries.
                baa.Active = false;
                baa.ModifiedOn = DateTime.Now;
                baa.ModifiedBy = user_id;
                baa.LastAction = Guid.NewGuid().ToString();
                bsa.SubmitChanges();
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";


            LINQ_SYSTEMDataContext bsa = new LINQ_SYSTEMDataContext();
            // Matches a substring of either the code or the name among active roles.
            List<string> baa = bsa.SysUserRoles.Where(c => (c.RoleCode.Contains(search_text) || c.RoleName.Contains(search_text)) && c.Active == true).Select(c => c.RoleID).ToList();

            // Exactly one match returns "1~" plus its RoleID. Zero or several matches return "0~"
            // with the count, for example "0~Found 3 record(s)."; the "N0" format adds group
            // separators for large counts.
            if (baa.Count == 1)
            {
                return ("1~" + baa[0]);
            }
            else
            {
                return (@"0~Found " + baa.Count.ToString("N0") + " record(s).");
            }
        }
    }
}
