/*
 * Provides static read, search, save and soft-delete operations for program groups. Each method
 * opens its own LINQ_SYSTEMDataContext and first asks Controller_User_Access.CheckProgramAccess
 * whether the request may read, create, update or delete under the SYSTEM program code. Save and
 * Delete catch every exception and report "Status~detail" strings that callers split on the tilde.
 * Deletion only clears Active, and the reads and search filter on Active, so a deleted group drops
 * out of them while its row remains.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.SYSTEM.LINQS;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysProgramGroup
    {
        /// <summary>
        /// Passed with every access check here, so all operations are granted or refused by the
        /// same SYSTEM program permissions.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// Returns the matching active view row, or null when none matches or the group is
        /// soft-deleted; a refused read throws.
        /// </summary>
        public static SysProgramGroupView getSysProgramGroup(string progroup_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            return db.SysProgramGroupViews.Where(c => c.SystemGroupID == progroup_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// The access check sits inside the try, so a refusal returns "Error~No Access." instead of
        /// throwing. An already inactive group is reported the same way as a missing one.
        /// </summary>
        public static string Delete_SysProgramGroup(string progroup_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            SysProgramGroup update_SysProgramGroup = new SysProgramGroup();
            string strResult = "";
            try
            {
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    throw new Exception("No Access.");
                }

                update_SysProgramGroup = db.SysProgramGroups.Where(c => c.SystemGroupID == progroup_id && c.Active == true).FirstOrDefault();

                if (update_SysProgramGroup != null)
                {
                    update_SysProgramGroup.Active = false;
                    update_SysProgramGroup.ModifiedOn = DateTime.Now;
                    update_SysProgramGroup.ModifiedBy = user_id;
                    update_SysProgramGroup.LastAction = Guid.NewGuid().ToString();

                    // ContinueOnConflict makes LINQ to SQL attempt every pending change before
                    // reporting conflicts; a resulting exception is caught below.
                    db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                    strResult = "Success" + "~" + "";
                }
                else
                {
                    strResult = "Error" + "~" + "We can't find";
                }

            }
            catch (Exception ex)
            {
                strResult = "Error" + "~" + ex.Message;
            }
            return strResult;


        }

        /// <summary>
        /// A null or empty progroup_id creates a group (create permission), any other id updates
        /// that row (update permission). Returns "Success~&lt;SystemGroupID&gt;", the new GUID on
        /// insert, or "Error~&lt;message&gt;".
        /// </summary>
        public static string Save_SysProgramGroup(string progroup_id,
                string user_id,
                string progroup_code,
                string name,
                string seq,
                string allow_use,
                string note,
                string RequestID)
        {
            LINQ_SYSTEMDataContext db;
            SysProgramGroup update_SysProgramGroup = new SysProgramGroup();
            string strResult = "";
            try
            {
                db = new LINQ_SYSTEMDataContext();
                update_SysProgramGroup = new SysProgramGroup();

                if (progroup_id == "" || progroup_id == null)
                {
                    // The insert below is reached only when this lookup finds no active row with
                    // the blank id.
                    update_SysProgramGroup = db.SysProgramGroups.Where(c => c.SystemGroupID == progroup_id && c.Active == true).FirstOrDefault();

                    if (update_SysProgramGroup == null)
                    {
                        if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        {
                            throw new Exception("No Access.");
                        }

                        update_SysProgramGroup = new SysProgramGroup()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            SystemGroupID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };

                        db.SysProgramGroups.InsertOnSubmit(update_SysProgramGroup);
                        progroup_id = update_SysProgramGroup.SystemGroupID;
                    }
                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        throw new Exception("No Access.");
                    }

                    // This lookup has no Active filter, so a soft-deleted group can still be
                    // edited by id.
                    update_SysProgramGroup = db.SysProgramGroups.Where(c => c.SystemGroupID == progroup_id).FirstOrDefault();

                    if (update_SysProgramGroup == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                update_SysProgramGroup.ModifiedBy = user_id;
                update_SysProgramGroup.ModifiedOn = DateTime.Now;
                update_SysProgramGroup.LastAction = System.Guid.NewGuid().ToString();

                // Removes the percent-encoded apostrophe %27 from the text; null or empty input is
                // stored as an empty string.
                update_SysProgramGroup.GroupCode = string.IsNullOrEmpty(progroup_code) == true ? "" : progroup_code.Replace("%27", "");
                update_SysProgramGroup.GroupName = string.IsNullOrEmpty(name) == true ? "" : name.Replace("%27", "");

                // "undefined" counts as missing and gives 0; "5" stores 5, while "abc" makes
                // Convert.ToInt32 throw and the save returns an Error.
                if (seq != "" && seq != null && seq != "undefined")
                {
                    update_SysProgramGroup.GroupSeq = Convert.ToInt32(seq);
                }
                else
                {
                    update_SysProgramGroup.GroupSeq = 0;
                }

                // Convert.ToBoolean maps null to false and accepts only "true" or "false" in any
                // case; "1" or "on" throws.
                update_SysProgramGroup.AllowUse = Convert.ToBoolean(allow_use);
                update_SysProgramGroup.Note = string.IsNullOrEmpty(note) == true ? "" : note.Replace("%27", "");

                // Only an existing row being modified is listed in Updates, so inserts write no
                // update log. This must run before SubmitChanges, which resets the original values
                // GetModifiedMembers compares with. The log result does not affect the save.
                var updated_memb = db.GetChangeSet().Updates.OfType<SysProgramGroup>().FirstOrDefault();
                if (updated_memb != null)
                {
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(
                        db.SysProgramGroups.GetModifiedMembers(updated_memb).ToList(),
                        progroup_id, user_id) == false)
                    {
                    }
                }

                db.SubmitChanges();
                strResult = "Success" + "~" + update_SysProgramGroup.SystemGroupID;
            }
            catch (Exception ex)
            {
                strResult = "Error" + "~" + ex.Message;
            }
            return strResult;


        }

        /// <summary>
        /// Returns active groups ordered by GroupSeq as JSON array text, one object per group with
        /// its six fields, or "[]" when there are none. A refused read returns a plain message that
        /// is neither JSON nor tilde-separated.
        /// </summary>
        public static string GetAllProgramgroupJSON(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_SYSTEMDataContext linqDB = new LINQ_SYSTEMDataContext();

            var userLogins = (from c in linqDB.SysProgramGroupViews
                              where c.Active == true
                              orderby c.GroupSeq
                              select new SysProgramGroupView()
                              {
                                  SystemGroupID = c.SystemGroupID,
                                  GroupCode = c.GroupCode,
                                  GroupName = c.GroupName,
                                  GroupSeq = c.GroupSeq,
                                  AllowUse = c.AllowUse,
                                  Note = c.Note
                              }).ToList();

            var jsonResult = new Newtonsoft.Json.Linq.JArray();

            foreach (var val in userLogins)
            {
                dynamic oJSON = new Newtonsoft.Json.Linq.JObject();
                oJSON.SystemGroupID = val.SystemGroupID;
                oJSON.GroupCode = val.GroupCode;
                oJSON.GroupName = val.GroupName;
                oJSON.GroupSeq =  val.GroupSeq;
                oJSON.AllowUse = val.AllowUse;
                oJSON.Note = val.Note;

                jsonResult.Add(oJSON);
            }

            return jsonResult.ToString();
        }

        /// <summary>
        /// Exactly one active match returns "1~&lt;SystemGroupID&gt;". Any other count returns
        /// "0~Found N record(s)." with N in "N0" format, for example 1234 becomes "1,234" under an
        /// English culture.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }

            LINQ_SYSTEMDataContext linqDB = new LINQ_SYSTEMDataContext();
            // Matching GroupSeq as text means a search for "1" also finds sequences 10 and 21.
            var results = (from c in linqDB.SysProgramGroupViews
                           where ((c.GroupName.Contains(search_text) || c.GroupCode.Contains(search_text) || c.GroupSeq.ToString().Contains(search_text))
                                && c.Active == true)
                           select c.SystemGroupID).ToList();

            if (results.Count == 1)
            {
                return "1" + "~" + results[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", results.Count.ToString("N0"));
            }

        }
    }
}
