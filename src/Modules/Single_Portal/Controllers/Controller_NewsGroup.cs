/*
 * Reads, searches, creates, updates and soft-deletes portal news groups through a LINQ to SQL data
 * context. Each method opens its own data context and first asks Controller_User_Access to approve
 * a read, create, update or delete action for the PORTAL program code. The read methods throw an
 * exception when access is refused. The delete and save methods catch every exception and return
 * "Error~message"; on success they return "Success~", with the record id when saving. Deleting
 * only sets Active to false, and every read filters on Active, so deleted groups disappear from
 * lists and searches.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Single_Portal.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.Single_Portal.Controllers
{
    public class Controller_NewsGroup
    {
        /// <summary>
        /// This program code is paired with an action name in every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "PORTAL";

        /// <summary>
        /// Returns only active groups, sorted by name; a refused read throws instead of returning
        /// an error string.
        /// </summary>
        public static List<POR_NewsGroupView> GetAllNewsGroup(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_PortalDataContext dc = new LINQ_PortalDataContext();
            return dc.POR_NewsGroupViews.Where(c => c.Active==true).OrderBy(c => c.NewsGroupName).ToList();
        }
        public static POR_NewsGroupView GetNewsGroup(string newsgroup_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_PortalDataContext dc = new LINQ_PortalDataContext();
            // Returns null when the id is unknown or the group has been soft-deleted.
            return dc.POR_NewsGroupViews.Where(c => c.NewsGroupID == newsgroup_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// This is a soft delete. The access check sits inside the try, so a refusal comes back as
        /// "Error~No Access." rather than as a thrown exception. With ContinueOnConflict, LINQ to
        /// SQL tries every pending update before it reports conflicts, and that exception becomes
        /// an Error string.
        /// </summary>
        public static string DeleteNewsGroup(string newsgroup_id, string user_id, string RequestID)
        {
            LINQ_PortalDataContext dc = new LINQ_PortalDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                POR_NewsGroup dc_Data = new POR_NewsGroup();
                dc_Data = dc.POR_NewsGroups.Where(c => c.NewsGroupID == newsgroup_id && c.Active == true).FirstOrDefault();
                if (dc_Data == null)
                    return "Error~We can't find";
                dc_Data.Active = false;
                dc_Data.ModifiedOn = DateTime.Now;
                dc_Data.ModifiedBy = user_id;
                // A new GUID in LastAction marks each change to the row.
                dc_Data.LastAction = Guid.NewGuid().ToString();
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveNewsGroup(string newsgroup_id, string user_id, string groupname, string groupcode, string seq, string RequestID)
        {
            try
            {
                LINQ_PortalDataContext dc = new LINQ_PortalDataContext();
                POR_NewsGroup dc_Data = new POR_NewsGroup();
                // A null or empty id takes the create path and needs create access; any other id
                // needs update access and must match an existing row, or the method returns
                // "Error~System cannot find the record".
                if (newsgroup_id == "" || newsgroup_id == null)
                {
                    dc_Data = dc.POR_NewsGroups.Where(c => c.Active==true && c.NewsGroupID == newsgroup_id).FirstOrDefault();
                    if (dc_Data == null)
                    {
                        if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");
                        dc_Data = new POR_NewsGroup()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            NewsGroupID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        dc.POR_NewsGroups.InsertOnSubmit(dc_Data);
                        // Holding the new id here means the id later returned and logged is the
                        // generated GUID.
                        newsgroup_id = dc_Data.NewsGroupID;
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    dc_Data = dc.POR_NewsGroups.Where(c => c.NewsGroupID == newsgroup_id).FirstOrDefault();
                    if (dc_Data == null)
                        throw new Exception("System cannot find the record");
                }
                dc_Data.ModifiedBy = user_id;
                dc_Data.ModifiedOn = DateTime.Now;
                dc_Data.LastAction = Guid.NewGuid().ToString();
                // A null or empty name is stored as "" and each literal "%27" is removed, so
                // "Tom%27s" becomes "Toms".
                dc_Data.NewsGroupName = string.IsNullOrEmpty(groupname) ? "" : groupname.Replace("%27", "");
                dc_Data.NewsGroupCode = string.IsNullOrEmpty(groupcode) ? "" : groupcode.Replace("%27", "");

                // Seq becomes 0 for "", null or "undefined"; "3" is stored as 3. Non-numeric text
                // such as "abc" makes Convert.ToInt32 throw, and the catch turns that into an
                // Error string.
                if (seq != "" & seq != null & seq != "undefined") {
                    dc_Data.Seq = Convert.ToInt32(seq);
                } else {
                    dc_Data.Seq = 0;
                }

                // The change set must be read before SubmitChanges, which clears it. A newly
                // inserted group shows up under Inserts, not Updates, so only the update path
                // writes a change log.
                var modifiedObject = dc.GetChangeSet().Updates.OfType<POR_NewsGroup>().FirstOrDefault();

                if (modifiedObject != null)
                {
                    Controller_SystemLog.WirteUpdateLog(
                        dc.POR_NewsGroups.GetModifiedMembers(modifiedObject).ToList(),
                        newsgroup_id,
                        user_id
                        );
                }
                dc.SubmitChanges();

                return "Success~" + dc_Data.NewsGroupID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Builds a JArray with one object per active group, holding its id, name, code and Seq.
        /// JToken.ToString() writes indented JSON, and an empty result gives "[]".
        /// </summary>
        public static string GetAllNewsGroupJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_PortalDataContext dc = new LINQ_PortalDataContext();
            var res = dc.POR_NewsGroupViews.Where(c => c.Active==true).OrderBy(c => c.NewsGroupName).ToList();

            dynamic jsonItems = new JArray();
            foreach (POR_NewsGroupView _data in res)
            {
                dynamic item = new JObject();

                item.NewsGroupID = _data.NewsGroupID;
                item.NewsGroupName = _data.NewsGroupName;
                item.NewsGroupCode = _data.NewsGroupCode;
                item.Seq = _data.Seq;

                jsonItems.Add(item);
            }

            string output = jsonItems.ToString();

            return output;
        }

        /// <summary>
        /// Contains becomes a SQL LIKE match on name or code. Exactly one match returns "1~" plus
        /// its id. Any other count returns a "0~" message, so zero matches give "0~Found 0
        /// record(s)." and 1234 matches give "0~Found 1,234 record(s)." under a culture that uses
        /// commas.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_PortalDataContext dc = new LINQ_PortalDataContext();
            var l = dc.POR_NewsGroupViews.Where(c => (c.NewsGroupName.Contains(search_text) || c.NewsGroupCode.Contains(search_text)) && c.Active == true).Select(c => c.NewsGroupID).ToList();

            if (l.Count == 1)
            {
                return "1~" + l[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", l.Count.ToString("N0"));
            }
        }
    }
}
