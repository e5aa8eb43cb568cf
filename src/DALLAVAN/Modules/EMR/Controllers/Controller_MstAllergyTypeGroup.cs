/*
 * Static methods that read, search, create, update and soft-delete allergy type group records.
 * Each method first asks Controller_User_Access whether the request may use the "MASTER" program
 * code for the needed action, then opens its own LINQ_MasterDataContext. Read and search methods
 * query the view and throw "No Access." when access is denied. Save and delete work on the table
 * and report every outcome, including denied access, as a "Success~..." or "Error~..." string.
 * Save inserts or updates a record, renames duplicate titles with a numeric suffix, and logs
 * changed fields before it submits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_MstAllergyTypeGroup
    {
        /// <summary>
        /// Program code passed to every access check in this class, so all methods share one
        /// permission set with different action names.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        #region "Master Detail"
        public static List<EMR_AllergyTypeGroupView> GetAllAllergyTypeGroup(string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Only active rows are returned, oldest first by CreatedOn; an empty list comes back
            // when none are active.
            List<EMR_AllergyTypeGroupView> list = db.EMR_AllergyTypeGroupViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
            return list;
        }
        public static EMR_AllergyTypeGroupView GetAllergyTypeGroup(string allergy_group_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Returns null when the ID is unknown or the record is inactive, so callers must check
            // for null.
            return db.EMR_AllergyTypeGroupViews.Where(c => c.AllergyTypeGroupID == allergy_group_id && c.Active == true)
                .FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays in the table with Active cleared. The access check sits
        /// inside the try, so denial returns "Error~No Access." rather than throwing.
        /// </summary>
        public static string DeleteAllergyTypeGroup(string allergy_group_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try
            {
                if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "delete") == false)
                {
                    throw new Exception("No Access.");
                }
                EMR_AllergyTypeGroup dbVal = new EMR_AllergyTypeGroup();
                // Only active rows match, so deleting the same ID twice gives "Error~We can't
                // find" the second time.
                dbVal = db.EMR_AllergyTypeGroups.Where(c => c.AllergyTypeGroupID == allergy_group_id && c.Active == true).FirstOrDefault();
                if (dbVal == null)
                {
                    return "Error~We can't find";
                }
                dbVal.Active = false;
                dbVal.ModifiedOn = DateTime.Now;
                dbVal.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every change here and in SaveAllergyTypeGroup.
                dbVal.LastAction = System.Guid.NewGuid().ToString();
                // With ContinueOnConflict, a concurrency conflict surfaces as an exception, which
                // the catch below turns into an "Error~" string.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// A null or empty ID means create and needs "create" access; any other ID means update and
        /// needs "update" access. On success it returns "Success~" followed by the record's ID.
        /// </summary>
        public static string SaveAllergyTypeGroup(string allergy_group_id, string user_id, string allergy_group_title, string desc, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                EMR_AllergyTypeGroup dbVal = new EMR_AllergyTypeGroup();
                EMR_AllergyTypeGroup chkVal = new EMR_AllergyTypeGroup();
                if (allergy_group_id == ""
                    || allergy_group_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "create") == false)
                    {
                        throw new Exception("No Access.");
                    }
                    dbVal = new EMR_AllergyTypeGroup
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AllergyTypeGroupID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()
                    };

                    db.EMR_AllergyTypeGroups.InsertOnSubmit(dbVal);
                    // Copies the new GUID back into allergy_group_id so the update-log call and
                    // the result string below use the generated ID.
                    allergy_group_id = dbVal.AllergyTypeGroupID;

                    // Looks for an active record that already has the requested title; a match
                    // triggers the renaming loop.
                    chkVal = db.EMR_AllergyTypeGroups.Where(c => c.AllergyTypeGroupName == allergy_group_title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "update") == false)
                    {
                        throw new Exception("No Access.");
                    }
                    // Looks up the record by ID whether or not it is active. A missing ID throws,
                    // and the catch returns "Error~System cannot find the record".
                    dbVal = db.EMR_AllergyTypeGroups.Where(c => c.AllergyTypeGroupID == allergy_group_id).FirstOrDefault();
                    if (dbVal == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                    // The record's own ID is excluded, so saving an unchanged title does not count
                    // as a duplicate.
                    chkVal = db.EMR_AllergyTypeGroups.Where(c => c.AllergyTypeGroupName == allergy_group_title
                    && c.AllergyTypeGroupID != allergy_group_id
                    && c.Active == true).FirstOrDefault();
                }
                if (chkVal != null)
                {
                    // Appends "(n)" to the original title until no active record has that name.
                    // For example, if "Peanut" and "Peanut(1)" both exist, the checks go "Peanut",
                    // then "Peanut(1)", then "Peanut(2)", and "Peanut(2)" is used. The counter
                    // starts at 1 and grows by one per collision.
                    int i = 1;
                    string resultCustName = allergy_group_title;
                    string resultCustNameNoNo = allergy_group_title;
                    bool loop = true;
                    while (loop == true)
                    {
                        chkVal = db.EMR_AllergyTypeGroups.Where(c => c.AllergyTypeGroupName == resultCustName && c.Active == true).FirstOrDefault();
                        if (chkVal != null)
                        {
                            resultCustName = string.Format("{0}({1})", resultCustNameNoNo, i++);
                            loop = true;
                        }
                        else
                        {
                            loop = false;
                        }
                    }
                    allergy_group_title = resultCustName;
                }
                CultureInfo provider = new CultureInfo("en-US");
                dbVal.ModifiedBy = user_id;
                dbVal.ModifiedOn = DateTime.Now;
                dbVal.LastAction = System.Guid.NewGuid().ToString();
                dbVal.Description = desc;
                dbVal.AllergyTypeGroupName = allergy_group_title;

                // Takes the first updated group entity in the change set. For a new record the
                // insert is not listed under Updates, so no log is written; for an edit, the
                // modified members with their old and new values go to the log. The log call's
                // result is ignored.
                EMR_AllergyTypeGroup obj = db.GetChangeSet().Updates.OfType<EMR_AllergyTypeGroup>().FirstOrDefault();
                if (obj != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(db.EMR_AllergyTypeGroups.GetModifiedMembers(obj).ToList(), allergy_group_id, user_id))
                    {

                    }
                }
                // Inserts or updates in a single submit. A failure here is caught below and
                // returned as an "Error~" message.
                db.SubmitChanges();
                return "Success~" + dbVal.AllergyTypeGroupID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        #endregion

        #region Search
        /// <summary>
        /// An empty searchText returns every active group. Otherwise only names containing the text
        /// are kept. Results are sorted by name A to Z and written as a JSON array of objects with
        /// four fields.
        /// </summary>
        public static string SearchAllAllergyTypeGroupDetailJSON(string RequestID, string searchText)
        {
            if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<EMR_AllergyTypeGroupView> list = db.EMR_AllergyTypeGroupViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && c.AllergyTypeGroupName.Contains(searchText))))
                .OrderBy(c => c.AllergyTypeGroupName).ToList();
            dynamic Result = new JArray();
            foreach (EMR_AllergyTypeGroupView obj in list)
            {
                dynamic JOb = new JObject();
                JOb.AllergyTypeGroupID = obj.AllergyTypeGroupID;
                JOb.AllergyTypeGroupName = obj.AllergyTypeGroupName;
                JOb.Description = obj.Description;
                JOb.CreatedByCode = obj.CreatedByCode;
                Result.Add(JOb);
            }
            return Result.ToString();
        }
        public static string GetAllAllergyTypeGroupJSON(string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Projects each row into a new view object holding just four fields.
            // JavaScriptSerializer still writes every public property, so the unset ones appear
            // with default values. Sorting is by name Z to A.
            List<EMR_AllergyTypeGroupView> list = db.EMR_AllergyTypeGroupViews.Where(c => c.Active == true)
                .Select(c => new EMR_AllergyTypeGroupView
                {
                    AllergyTypeGroupID = c.AllergyTypeGroupID,
                    AllergyTypeGroupName = c.AllergyTypeGroupName,
                    Description = c.Description,
                    CreatedByCode = c.CreatedByCode
                })
                .OrderByDescending(c => c.AllergyTypeGroupName).ToList();

            string Result = new JavaScriptSerializer().Serialize(list);
            return Result;
        }
        /// <summary>
        /// Matches the text against name or description among active rows. It returns "1~" plus the
        /// ID when exactly one row matches, and a count message otherwise, including when nothing
        /// matches.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(Controller_MstAllergyTypeGroup.AccessProgramCode, RequestID, "read") == false)
            {
                throw new Exception("No Access.");
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<string> list = db.EMR_AllergyTypeGroupViews.Where(c => (c.AllergyTypeGroupName.Contains(search_text) || c.Description.Contains(search_text)) && c.Active == true)
                    .Select(c => c.AllergyTypeGroupID)
                    .ToList();

            if (list.Count == 1)
            {
                return string.Format("1~{0}", list[0]);

            }
            else
            {
                // N0 adds the current culture's group separator and no decimals, so 1234 matches
                // give "0~Found 1,234 record(s)." under en-US.
                return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
            }
        }
        #endregion
    }
}
