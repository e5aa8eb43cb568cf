/*
 * Handles saving, soft-deleting, reading, listing and searching SysProgram records through a LINQ
 * to SQL data context that each method creates for itself. Every method except the search first
 * asks Controller_User_Access whether the caller identified by RequestID may perform a create,
 * update, delete or read action under one shared program code. Results mostly come back as strings
 * in "Status~payload" form, such as "Success~<id>" or "Error~<message>", which callers split on
 * the tilde. Permission denials are the exception: they return text starting "Error :" with no
 * tilde, and GetProgram throws instead.
 */
using System.Net.NetworkInformation;
using System.Web;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Data.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.Common;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysProgram
    {
        /// <summary>
        /// Program code that every permission check in this class sends, paired with an action verb
        /// such as "create" or "read".
        /// </summary>
        static String AccessProgramCode = "SYSTEM";


        /// <summary>
        /// Creates a record when program_id is null or empty and updates the matching record
        /// otherwise, then returns "Success~" plus the record's ID. Any exception, including a
        /// missing record on update, is caught and returned as "Error~" plus its message.
        /// </summary>
        public static String Save_Program(string program_id, string user_id, string program_code, string program_name, string group_id, string remark, string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
                SysProgram i = new SysProgram();
                if (program_id == "" || program_id == null)
                {
                    i = dob.SysPrograms.Where(c => c.SysProgramID == (program_id) && c.Active == true).FirstOrDefault();
                    if (i == null)
                    {
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        {
                            return " Error : You don't have permission to create record";
                        }
                        else
                        {
                            // New records get a fresh GUID string as their ID, and program_id is
                            // then set to that ID so the rest of the method works with it.
                            i = new SysProgram
                            {
                                CreatedBy = (user_id),
                                CreatedOn = DateTime.Now,
                                Active = true,
                                SysProgramID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()

                            };
                            dob.SysPrograms.InsertOnSubmit(i);
                            program_id = i.SysProgramID;
                        }
                    }
                    else
                    {
                        return "Error~Duplicate Program ID"; 
                    }

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return " Error : You don't have permission to update this record";
                    }
                    else
                    {
                        // Unlike the lookups elsewhere in this class, this one does not filter on
                        // Active, so an inactive record can still be updated.
                        i = dob.SysPrograms.Where(c => c.SysProgramID == (program_id)).FirstOrDefault();
                        if (i == null) throw new System.Exception("System cannot find the record");
                    }
                }
                i.ModifiedBy = (user_id);
                i.ModifiedOn = DateTime.Now;
                // Every save stamps LastAction with a new GUID, so each change leaves a different
                // value there.
                i.LastAction = Guid.NewGuid().ToString();
                i.ProgramCode = (program_code);
                i.ProgramName = (program_name);
                
                // Stores an empty string instead of null when no group is given.
                i.SystemGroupID = string.IsNullOrEmpty(group_id) ? "" : group_id;
                i.Note = (remark);

                // The change set lists inserts separately from updates, so this finds a value only
                // when an existing record was changed, and only then is an update log written. The
                // log result does not stop the save.
                SysProgram value = dob.GetChangeSet().Updates.OfType<SysProgram>().FirstOrDefault();
                if (value != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(dob.SysPrograms.GetModifiedMembers(value).ToList(), program_id, user_id))
                    {

                    }
                }


                dob.SubmitChanges();

                return "Success~" + i.SysProgramID;

            }
            catch (Exception exc)
            {
                return ("Error~" + exc.Message);
            }

        }

        /// <summary>
        /// Soft delete: the record stays in the table with Active set to false, and active lookups
        /// in this class no longer return it.
        /// </summary>
        public static String Delete_Program(string program_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            try
            {

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record";
                }


                SysProgram i = new SysProgram();
                i = dob.SysPrograms.Where(c => c.SysProgramID == (program_id) && c.Active == true).FirstOrDefault();

                if (i == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    i.Active = false;
                    i.ModifiedOn = DateTime.Now;
                    i.ModifiedBy = user_id;
                    i.LastAction = Guid.NewGuid().ToString();
                }

                // ContinueOnConflict makes LINQ to SQL attempt every pending update before
                // reporting any concurrency conflicts, and the catch below turns the resulting
                // exception into "Error~" text.
                dob.SubmitChanges(ConflictMode.ContinueOnConflict);


                return "Success~";

            }
            catch (Exception ex)
            {
                return ("Error~" + ex.Message);
            }
        }

        /// <summary>
        /// Throws when read access is denied. Returns null when no active record has this ID.
        /// </summary>
        public static SysProgramView GetProgram(string program_id, string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {

                throw new Exception("No Access.");
            }
            else
            {
                LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();

                return dob.SysProgramViews.Where(c => c.SysProgramID == program_id && c.Active == true).FirstOrDefault();

            }
        }

        /// <summary>
        /// Returns a JSON array of all active programs in ascending ModifiedOn order, or a plain
        /// error sentence when read access is denied, so callers must tell the two apart. With no
        /// rows the result is "[]".
        /// </summary>
        public static String GetAllProgramJSON(string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {

                return "Error : You don't have permission to view this record.";
            }
            else
            {
                LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
                List<SysProgramView> result = dob.SysProgramViews.Where(c => c.Active == true).OrderBy(c => c.ModifiedOn)
                .Select(c => new SysProgramView
                {
                    SysProgramID = c.SysProgramID,
                    ProgramName = c.ProgramName,
                    SystemGroupID = c.SystemGroupID,
                    ProgramCode = c.ProgramCode,
                    Note = c.Note,
                    GroupName = c.GroupName
                }
                ).ToList();

                //JSON Library
            
                dynamic data = new JArray();
                // Each row becomes an object with six properties, so other view columns never
                // reach the JSON output.
                foreach (var row in result)
                {
                    dynamic v = new JObject();
                    v.SysProgramID = row.SysProgramID;
                    v.ProgramName = row.ProgramName;
                    v.ProgramCode = row.ProgramCode;
                    v.SystemGroupID = row.SystemGroupID;
                    v.Note = row.Note;
                    v.GroupName = row.GroupName;
                    data.Add(v);
                }

                string json = data.ToString();

                return json;
            }

        }

        public static String do_single_search(string search_text, string RequestID)
        {
            LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
            // LINQ to SQL turns Contains into a SQL LIKE match on either the code or the name.
            List<string> ids = dob.SysPrograms.Where(c => (c.ProgramCode.Contains(search_text) || c.ProgramName.Contains(search_text)) && c.Active == true).Select(c => c.SysProgramID).ToList();
            

            // Exactly one match returns "1~<id>". Otherwise the count is formatted with N0, so
            // zero matches gives "0~Found 0 record(s)." and 1234 matches gives "0~Found 1,234
            // record(s)." under an English culture.
            if (ids.Count == 1)
            {
                return "1~" + ids[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", ids.Count.ToString("N0"));
            }

        }


        }

}
