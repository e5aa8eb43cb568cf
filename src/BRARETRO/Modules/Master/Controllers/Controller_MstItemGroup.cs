/*
 * Reads, searches, creates, updates and soft-deletes item group master records. Active rows are
 * read through Mst_ItemGroupView and writes go to Mst_ItemGroup. Every operation first checks
 * access to the MASTER program with the matching action verb. Each call opens its own data context
 * and shares only the access code field. Save and delete turn failures into "Error~" strings,
 * while the read methods let a refused check throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Master.LINQS;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstItemGroup
    {
        /// <summary>
        /// Program code sent with each action verb to the access checks in this class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        #region "Retrieve"
        public static List<Mst_ItemGroupView> GetAllItemGroup(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Sorted by ItemGroupCode descending, while the JSON list is sorted by ItemGroupSeq.
            return db.Mst_ItemGroupViews.Where(c => c.Active == true).OrderByDescending(c => c.ItemGroupCode).ToList();
        }
        

        public static Mst_ItemGroupView GetItemGroup(string ItemGroup_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Null for an unknown ID and also for a group that has been soft-deleted.
            return (db.Mst_ItemGroupViews.Where(c => c.ItemGroupID == ItemGroup_id && c.Active == true)).FirstOrDefault();
        }
        #endregion

        #region "Save and Delete"
        /// <summary>
        /// Soft-deletes by setting Active to false and stamping the modifier. A refused delete
        /// check is caught and returned as "Error~No Access.".
        /// </summary>
        public static string DeleteItemGroup(string ItemGroup_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext cate_detail = new LINQ_MasterDataContext();
            string message;

            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                Mst_ItemGroup item = new Mst_ItemGroup();
                item = (cate_detail.Mst_ItemGroups.Where(c => c.ItemGroupID == ItemGroup_id && c.Active == true)).FirstOrDefault();
                // A missing or already inactive group returns the not-found message without
                // submitting anything.
                if (item == null)
                {
                    message = "Error~We can't find";
                    return message;
                }
                else
                {
                    item.Active = false;
                    item.ModifiedOn = DateTime.Now;
                    item.ModifiedBy = user_id;
                    item.LastAction = System.Guid.NewGuid().ToString();
                }
                // Any change conflict raised here is caught below and reported as an error string.
                cate_detail.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                message = "Success~";

            }
            catch (Exception e)
            {
                message = "Error~" + e.Message;
            }

            return message;
        }

        /// <summary>
        /// Inserts when ItemGroup_id is null or empty and updates otherwise. On insert, an active
        /// group with the same ItemGroupCode is a duplicate. Success returns "Success~" plus the
        /// group ID.
        /// </summary>
        public static string SaveItemGroup(string ItemGroup_id, string user_id, string ItemGroup_code, string ItemGroup_name, string seq, string note, string RequestID)
        {
            string message;

            try
            {   
                LINQ_MasterDataContext subc_detail = new LINQ_MasterDataContext();
                Mst_ItemGroup item = new Mst_ItemGroup();
                if (ItemGroup_id == "" || ItemGroup_id == null)
                {
                    //Insert new record
                    item = (from c in subc_detail.Mst_ItemGroups
                            where (c.ItemGroupCode == ItemGroup_code && c.Active == true && (ItemGroup_id == "" || (ItemGroup_id != "" && c.ItemGroupID != ItemGroup_id)))
                            select c).FirstOrDefault();
                    if (item == null)
                    {
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                        // The ID is a new GUID string and is copied back into ItemGroup_id; the
                        // shared assignments below fill in the code, name, sequence and note.
                        item = new Mst_ItemGroup
                        {
                            CreatedBy = user_id,
                            CreatedOn = System.DateTime.Now,
                            Active = true,
                            ItemGroupID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        subc_detail.Mst_ItemGroups.InsertOnSubmit(item);
                        ItemGroup_id = item.ItemGroupID;
                    }
                    else
                    {
                        if (item.ItemGroupCode == ItemGroup_code)
                        {
                            message = "Error~Duplicate ItemGroup Code";
                            return message;
                        }
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    // The lookup is by ID only and has no Active filter, so inactive groups can
                    // still be updated.
                    item = (from c in subc_detail.Mst_ItemGroups
                            where c.ItemGroupID == ItemGroup_id
                            select c).FirstOrDefault();
                    if (item == null) throw new Exception("System cannot find the record");

                }
                item.ModifiedBy = user_id;
                item.ModifiedOn = System.DateTime.Now;
                item.LastAction = System.Guid.NewGuid().ToString();
                item.ItemGroupCode = ItemGroup_code;
                item.ItemGroupName = ItemGroup_name;
                // The sequence has no fallback: Convert.ToInt32 turns null into 0 but throws
                // FormatException for "" or "undefined", so such saves return an error.
                item.ItemGroupSeq = Convert.ToInt32(seq);
                // The note is stored exactly as passed, so a null note stays null.
                item.Note = note;
                subc_detail.SubmitChanges();

                message = "Success~" + item.ItemGroupID;
            }
            catch (Exception e)
            {
                message = "Error~" + e.Message;
            }

            return message;
        }
        #endregion
        
        #region "PublicMethod"
        /// <summary>
        /// Projects the five listed columns of active groups, highest ItemGroupSeq first, and
        /// serializes them to a JSON array string.
        /// </summary>
        public static string GetAllItemGroupJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ItemGroupView> itemGroupResult = db.Mst_ItemGroupViews.Where(c => c.Active == true).OrderByDescending(c => c.ItemGroupSeq).Select(c => new Mst_ItemGroupView
            {
                ItemGroupID = c.ItemGroupID,
                ItemGroupCode = c.ItemGroupCode,
                ItemGroupName = c.ItemGroupName,
                ItemGroupSeq = c.ItemGroupSeq,
                Note = c.Note

            }).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var itemgroup_data = serializer.Serialize(itemGroupResult);
            return itemgroup_data;
        }

        /// <summary>
        /// Searches code, name and note of active groups for the text. A single match returns "1~"
        /// plus its ID; otherwise the result is "0~Found n record(s)." with n formatted by N0, so
        /// no matches gives "0~Found 0 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            List<string> result = (from c in db.Mst_ItemGroups
                                   where (c.ItemGroupCode.Contains(search_text) ||
                                   c.ItemGroupName.Contains(search_text) ||
                                   c.Note.Contains(search_text)) &&
                                   c.Active == true
                                   select c.ItemGroupID).ToList();

            if (result.Count == 1)
            {

                string final_result = "";
                final_result = "1~" + result[0];

                return final_result;
            }
            else
            {
                return string.Format("0~Found {0} record(s).", result.Count.ToString("N0"));
            }
        }
        #endregion
    }
}
