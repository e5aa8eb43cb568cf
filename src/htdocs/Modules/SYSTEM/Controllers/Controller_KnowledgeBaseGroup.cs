/*
 * Manages knowledge base groups through a LINQ to SQL data context: listing, fetching, searching,
 * saving and soft-deleting them. Each public method first checks the caller's access to the
 * "SYSTEM" program for one verb (read, create, update or delete) and opens its own data context,
 * so calls share no state beyond the program code. Reads only return groups whose Active flag is
 * true. Save and delete report their outcome as a "Success~" or "Error~" string, while the read
 * methods throw when access is denied.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_KnowledgeBaseGroup
    {
        /// <summary>
        /// Program code sent with every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";
        
        public static List<LINQS.TIC_KnowledgeBaseGroupView> GetAllKnowledgeBaseGroup(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            var db = new LINQS.LINQ_SYSTEMDataContext();

            // Reads from the view, not the table, sorted by GroupCode, so deactivated groups never
            // appear.
            return (from c in db.TIC_KnowledgeBaseGroupViews where c.Active == true orderby c.GroupCode select c).ToList();
        }

        public static LINQS.TIC_KnowledgeBaseGroupView GetKnowledgeBaseGroup(string knowledgegroup_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            var db = new LINQS.LINQ_SYSTEMDataContext();

            // Returns null when the ID does not exist or the group is inactive, so callers must
            // check for null.
            var record = (from c in db.TIC_KnowledgeBaseGroupViews where c.KnowledgeGroupID == knowledgegroup_id && c.Active == true select c).FirstOrDefault();

            return record;
        }

        public static string DeleteKnowledgeBaseGroup(string knowledgegroup_id, string user_id, string RequestID)
        {
            var db = new LINQS.LINQ_SYSTEMDataContext();

            try
            {
                // The check sits inside the try, so a denied caller gets "Error~No Access." back
                // instead of an exception.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }
                var record = new LINQS.TIC_KnowledgeBaseGroup();

                // The object built above is replaced by the query result. Only active rows match,
                // so deleting an already deleted group returns the error below.
                record = (from c in db.TIC_KnowledgeBaseGroups where c.KnowledgeGroupID == knowledgegroup_id && c.Active == true select c).FirstOrDefault();

                if (record == null) { return "Error~We can't find"; }

                // Soft delete: the row stays in the table but drops out of every read here.
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = user_id;
                // Every save or delete stamps a fresh GUID into LastAction.
                record.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict tries every pending update before throwing a conflict
                // exception, which the catch turns into an "Error~" string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveKnowledgeBaseGroup(string knowledgegroup_id, string user_id, string group_name, string group_code, string remark, string RequestID)
        {
            try
            {
                var db = new LINQS.LINQ_SYSTEMDataContext();
                var record = new LINQS.TIC_KnowledgeBaseGroup();

                // A null or empty ID means create, and any other ID means update. The access verb
                // is chosen to match.
                if (knowledgegroup_id == "" || knowledgegroup_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                    record = new LINQS.TIC_KnowledgeBaseGroup
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        KnowledgeGroupID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.TIC_KnowledgeBaseGroups.InsertOnSubmit(record);
                    // The generated ID is copied back so the update log and the return value use
                    // the new group's ID.
                    knowledgegroup_id = record.KnowledgeGroupID;
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { throw new Exception("No Access."); }
                    // This lookup does not filter on Active, so an inactive group can still be
                    // edited, though it stays inactive.
                    record = (from c in db.TIC_KnowledgeBaseGroups where c.KnowledgeGroupID == knowledgegroup_id select c).FirstOrDefault();
                    if (record == null) { throw new Exception("System cannot find the record"); }
                }

                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();

                record.GroupName = group_name;
                record.GroupCode = group_code;
                record.Remark = remark;

                // The change set's Updates only holds tracked rows loaded from the database, so a
                // new insert yields null here and writes no update log.
                LINQS.TIC_KnowledgeBaseGroup current_record = (from DataRecord in db.GetChangeSet().Updates.OfType<LINQS.TIC_KnowledgeBaseGroup>() select DataRecord).FirstOrDefault();

                if (current_record != null)
                {
                    // GetModifiedMembers gives each changed column's original and current value.
                    // The log call's result is ignored.
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.TIC_KnowledgeBaseGroups.GetModifiedMembers(current_record).ToList(), knowledgegroup_id, user_id)) { }
                }

                db.SubmitChanges();

                // Returns the new or existing ID, for example "Success~" followed by the GUID.
                return "Success~" + record.KnowledgeGroupID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllKnowledgeBaseGroupJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            var db = new LINQS.LINQ_SYSTEMDataContext();

            // Projects table rows into the view type, filling only these four fields.
            List<LINQS.TIC_KnowledgeBaseGroupView> output_records = (from c in db.TIC_KnowledgeBaseGroups
                                                                     where c.Active == true
                                                                     orderby c.GroupCode
                                                                     select new LINQS.TIC_KnowledgeBaseGroupView
                                                                     {
                                                                         KnowledgeGroupID = c.KnowledgeGroupID,
                                                                         GroupName = c.GroupName,
                                                                         GroupCode = c.GroupCode,
                                                                         Remark = c.Remark
                                                                     }).ToList();

            // Builds a JSON array with one object per group, each holding the same four
            // properties.
            JArray j = new JArray();

            foreach (var record in output_records)
            {
                dynamic jo = new JObject();
                jo.KnowledgeGroupID = record.KnowledgeGroupID;
                jo.GroupName = record.GroupName;
                jo.GroupCode = record.GroupCode;
                jo.Remark = record.Remark;

                j.Add(jo);
            }

            return j.ToString();
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            var db = new LINQS.LINQ_SYSTEMDataContext();

            // Contains becomes a SQL LIKE substring match on either the name or the code.
            List<string> _search_id = (from c in db.TIC_KnowledgeBaseGroups
                                       where (c.GroupName.Contains(search_text) || c.GroupCode.Contains(search_text)) && c.Active == true
                                       select c.KnowledgeGroupID).ToList();
            // Exactly one match returns "1~" and its ID so the caller can open it directly. Zero
            // or several matches return a count formatted with group separators, for example 1234
            // gives "0~Found 1,234 record(s)." under a culture that uses commas.
            if (_search_id.Count == 1)
            {
                return "1~" + _search_id[0];
            }
            else
            {
                return String.Format("0~Found {0} record(s).", _search_id.Count.ToString("N0"));
            }
        }
    }
}
