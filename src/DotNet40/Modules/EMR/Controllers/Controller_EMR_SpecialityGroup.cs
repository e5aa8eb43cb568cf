/*
 * Manages speciality group master records through LINQ to SQL. It reads active groups,
 * soft-deletes a group, and creates or updates a group while keeping its name unique. It also
 * returns lists or search results as JSON or as tilde-separated status strings. Every method
 * except GetAllSpecialityGroup first checks access for the "MASTER" program code with an action
 * name, and each method opens its own data context. The delete and save methods return "Success~"
 * or "Error~" plus a message instead of throwing, while the read methods throw "No Access." when
 * the check fails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.Data.SqlClient;
using System.Data;
using System.Data.Linq;
using BRARETRO.Controllers;
namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMR_SpecialityGroup
    {
        /// <summary>
        /// Program code passed to each access check in this class.
        /// </summary>
        static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Returns the active rows with this ID, oldest CreatedOn first; unlike the other readers,
        /// no access check is made here.
        /// </summary>
        public static List<EMR_SpecialityGroupView> GetAllSpecialityGroup(string spe_group_id)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.EMR_SpecialityGroupViews.Where(c => c.Active == true
            && c.SpecialityGroupID == spe_group_id)
            .OrderBy(c => c.CreatedOn).ToList();
        }
        public static EMR_SpecialityGroupView GetSpecialityGroup(string spe_group_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Yields null when no active row has the ID.
            return db.EMR_SpecialityGroupViews.Where(c => c.SpecialityGroupID == spe_group_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Soft-deletes the group: the active row is marked inactive and stamped with the user and
        /// time, not removed. A denied access check or any other exception comes back as "Error~"
        /// plus the message.
        /// </summary>
        public static string DeleteUOM(string spe_group_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                EMR_SpecialityGroup q = new EMR_SpecialityGroup();
                q = db.EMR_SpecialityGroups.Where(c => c.SpecialityGroupID == spe_group_id && c.Active == true).FirstOrDefault();
                if (q == null)
                {
                    return "Error~We can't find";
                }
                // The row stays in the table; the readers and name checks filter on Active, so it
                // disappears from them.
                q.Active = false;
                q.ModifiedOn = DateTime.Now;
                q.ModifiedBy = user_id;
                q.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict all pending updates are tried before conflicts are
                // reported; a conflict still throws and is returned through the catch below.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An ID that is null or empty means create and needs "create" access; any other ID means
        /// update and needs "update" access. On success it returns "Success~" plus the group ID.
        /// </summary>
        public static string SaveSpecialityGroup
        (string spe_group_id,
            string user_id, string spe_group_name,
            string show_seq, string desc,
            string status, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                EMR_SpecialityGroup q = new EMR_SpecialityGroup();
                EMR_SpecialityGroup qs = new EMR_SpecialityGroup();
                if (spe_group_id == "" || spe_group_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");
                    // The new row gets a fresh GUID as its ID; its name, description, status and
                    // sequence are set further down by the same code that handles updates.
                    q = new EMR_SpecialityGroup
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        SpecialityGroupID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_SpecialityGroups.InsertOnSubmit(q);
                    // The generated ID replaces the empty argument so the rest of the method
                    // treats both cases alike.
                    spe_group_id = q.SpecialityGroupID;
                    qs = db.EMR_SpecialityGroups.Where(c => c.SpecialityGroupName == spe_group_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    // This lookup does not filter on Active, so an inactive record can still be
                    // loaded and edited.
                    q = db.EMR_SpecialityGroups.Where(c => c.SpecialityGroupID == spe_group_id).FirstOrDefault();
                    if (q == null)
                        throw new Exception("System cannot find the record");
                    // The record being edited is excluded, so saving it under its own unchanged
                    // name is not treated as a duplicate.
                    qs = db.EMR_SpecialityGroups.Where(c => c.SpecialityGroupName == spe_group_name && c.SpecialityGroupID != spe_group_id && c.Active == true).FirstOrDefault();
                }

                if (qs != null)
                {
                    int count = 1;
                    string custname = spe_group_name;
                    string resultCustName = custname;
                    bool Exists = true;
                    // Tries the plain name first, then adds numbered suffixes until no active row
                    // uses the name. For example, if "Surgery" and "Surgery(1)" are both active,
                    // the loop finds "Surgery", tries "Surgery(1)", finds it too, and settles on
                    // "Surgery(2)".
                    while (Exists)
                    {
                        qs = db.EMR_SpecialityGroups.Where(c => c.SpecialityGroupName == resultCustName && c.Active == true).FirstOrDefault();
                        if (qs != null)
                        {
                            resultCustName = string.Format("{0}({1})", custname, count++);
                            Exists = true;
                        }
                        else
                            Exists = false;
                    }
                    spe_group_name = resultCustName;
                }
                decimal num = 0;
                // If show_seq is empty or not a number, TryParse sets num to 0, so the sequence is
                // stored as 0.
                decimal.TryParse(show_seq, out num);
                CultureInfo culture = new CultureInfo("en-US");
                q.ModifiedBy = user_id;
                q.ModifiedOn = DateTime.Now;
                q.LastAction = Guid.NewGuid().ToString();
                q.SpecialityGroupName = spe_group_name;
                // The literal text "undefined" sent by a client is stored as an empty description.
                q.Description = desc == "undefined" ? "" : desc;
                q.Status = status;
                q.ShowSeq = num;
                q.Status = status;
                // This must run before SubmitChanges, which clears the change set. For an insert
                // the row is listed under Inserts rather than Updates, so nothing is logged.
                var updatedObject = db.GetChangeSet().Updates.OfType<EMR_SpecialityGroup>().FirstOrDefault();
                if (updatedObject != null)
                {
                    Controller_SystemLog.WirteUpdateLog(
                    db.EMR_SpecialityGroups.GetModifiedMembers(updatedObject).ToList(), spe_group_id, user_id);
                }
                db.SubmitChanges();
                return "Success~" + q.SpecialityGroupID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Serializes the active groups to a JSON array with only the listed fields, highest
        /// ShowSeq first.
        /// </summary>
        public static string GetAllSpecialityGroupJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<EMR_SpecialityGroupView> list = db.EMR_SpecialityGroupViews.Where(c => c.Active == true)
            .Select(c => new EMR_SpecialityGroupView
            {
                 SpecialityGroupID = c.SpecialityGroupID,
                 SpecialityGroupName = c.SpecialityGroupName,
                 ShowSeq = c.ShowSeq,
                 Description = c.Description,
                 Status = c.Status,
                 CreatedByCode = c.CreatedByCode
            })
            .OrderByDescending(c => c.ShowSeq).ToList();
            var JsonResult = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(list);
            return JsonResult;
        }
        public static string do_single_search(string search_text, string RequestID){
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Contains becomes a SQL LIKE test; ShowSeq is compared through its text form, so a
            // search for "5" also matches a sequence such as 15.
            List<string> i = db.EMR_SpecialityGroupViews.Where(c => (
            c.Status.Contains(search_text)
            || c.SpecialityGroupName.Contains(search_text)
            || c.ShowSeq.ToString().Contains(search_text)
            || c.Description.Contains(search_text)) && c.Active == true).Select(c => c.SpecialityGroupID).ToList();

            // An ID is returned only when exactly one row matches, as "1~" plus that ID. Any other
            // count becomes a message, for example 1234 matches gives "0~Found 1,234 record(s)."
            // with the current culture's group separator.
            if (i.Count == 1)
            {
                return "1~" + i[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", i.Count.ToString("N0"));
            }
        }
        public static string SearchAllSpecialityGroupDetailJSON(string RequestID, string searchText)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Empty search text returns every active group; otherwise only the name or the ShowSeq
            // text is matched. ToList runs the query in the database, and the ordering by ShowSeq
            // is then done in memory.
            var list = db.EMR_SpecialityGroupViews.Where(c => c.Active == true && (searchText == "" ||
                     (searchText != "" && (c.SpecialityGroupName.Contains(searchText) || c.ShowSeq.ToString().Contains(searchText))))).ToList()
                     .OrderByDescending(c => c.ShowSeq);
            // Builds the JSON by hand with dynamic JObject entries; unlike
            // GetAllSpecialityGroupJSON, CreatedByCode is not included.
            dynamic qout = new JArray();
            foreach (var q in list)
            {
                dynamic o1 = new JObject();
                o1.SpecialityGroupID = q.SpecialityGroupID;
                o1.SpecialityGroupName = q.SpecialityGroupName;
                o1.ShowSeq = q.ShowSeq;
                o1.Description = q.Description;
                o1.Status = q.Status;
                qout.Add(o1);
            }
            // JArray.ToString writes indented JSON.
            string result = qout.ToString();
            return result;
        }
        
    }
}
