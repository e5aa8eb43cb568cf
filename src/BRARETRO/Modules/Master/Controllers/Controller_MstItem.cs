/*
 * Reads, searches, creates, updates and soft-deletes item master records through a LINQ to SQL
 * data context, and checks the caller's access to the MASTER program before each operation. Reads
 * use the Mst_ItemView view filtered to active rows, while writes go to the Mst_Item table. Each
 * method opens its own data context, so calls share no state beyond the access code field. Read
 * methods throw when access is refused, whereas save and delete catch every exception and return
 * it as an "Error~" string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Master.LINQS;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstItem
    {
        /// <summary>
        /// Program code sent with an action verb (read, create, update or delete) to every access
        /// check in this class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        #region "Retrieve"
        /// <summary>
        /// Active items come back with the highest Seq first; a refused read check throws instead
        /// of returning an empty list.
        /// </summary>
        public static List<Mst_ItemView> GetAllItem(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            return db.Mst_ItemViews.Where(c => c.Active == true).OrderByDescending(c => c.Seq).ToList();
        }


        public static Mst_ItemView GetItem(string Item_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Gives null when no active row matches, which includes an item that has been
            // soft-deleted.
            return (db.Mst_ItemViews.Where(c => c.ItemID == Item_id && c.Active == true)).FirstOrDefault();
        }
        #endregion

        #region "Save and Delete"
        /// <summary>
        /// Soft-deletes by clearing Active rather than removing the row. The access check is inside
        /// the try, so a refusal comes back as "Error~No Access." instead of an exception.
        /// </summary>
        public static string DeleteItem(string Item_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext cate_detail = new LINQ_MasterDataContext();
            string message;

            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                Mst_Item item = new Mst_Item();
                item = (cate_detail.Mst_Items.Where(c => c.ItemID == Item_id && c.Active == true)).FirstOrDefault();
                // An unknown ID or an item that is already inactive gets the not-found message, so
                // deleting twice reports an error.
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
                // ContinueOnConflict still raises ChangeConflictException after submission, and
                // the catch turns it into an error string.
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
        /// Inserts when Item_id is null or empty and updates otherwise, then applies one set of
        /// field assignments in both cases. On success it returns "Success~" plus the item ID,
        /// which for a new item is the generated GUID.
        /// </summary>
        public static string SaveItem(string Item_id, string user_id, string Item_name, string unit, string price, string ItemGroup_id, string seq, string search_code, string note, string joint_key, string RequestID)
        {
            string message;

            try
            {
                LINQ_MasterDataContext detail = new LINQ_MasterDataContext();
                Mst_Item item = new Mst_Item();
                // The check for an active item with the same name runs only on insert.
                if (Item_id == "" || Item_id == null)
                {
                    //Insert new record
                    item = (from c in detail.Mst_Items
                            where (c.ItemName == Item_name && c.Active == true && (Item_id == "" || (Item_id != "" && c.ItemID != Item_id)))
                            select c).FirstOrDefault();
                    if (item == null)
                    {
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                        // The new row gets a GUID string as its ID; the shared assignments below
                        // fill its other fields before SubmitChanges writes it.
                        item = new Mst_Item
                        {
                            CreatedBy = user_id,
                            CreatedOn = System.DateTime.Now,
                            Active = true,
                            ItemID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        detail.Mst_Items.InsertOnSubmit(item);
                        Item_id = item.ItemID;
                    }
                    else
                    {
                        if (item.ItemName == Item_name)
                        {
                            message = "Error~Duplicate Item Name";
                            return message;
                        }
                    }
                }
                else
                {
                    // The update lookup has no Active filter, so a soft-deleted item can still be
                    // edited.
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    item = (from c in detail.Mst_Items
                            where c.ItemID == Item_id
                            select c).FirstOrDefault();
                    if (item == null) throw new Exception("System cannot find the record");
                }
                item.ModifiedBy = user_id;
                item.ModifiedOn = System.DateTime.Now;
                item.LastAction = System.Guid.NewGuid().ToString();
                item.ItemName = Item_name;
                item.ItemGroupID = ItemGroup_id;
                item.ItemNameSearchCode = search_code;
                item.Note = string.IsNullOrEmpty(note) ? "" : note;
                item.JointItemKey = string.IsNullOrEmpty(joint_key) ? "" : joint_key;
                // Seq and Unit fall back to 0 for empty, null or the literal "undefined". Other
                // non-numeric text makes Convert.ToInt32 throw FormatException, which becomes an
                // error string. For example, "5" stores 5, "undefined" stores 0 and "abc" fails
                // the save.
                item.Seq = seq != "" && seq != null && seq != "undefined" ? Convert.ToInt32(seq) : new Nullable<int>(0);
                item.Unit = unit != "" && unit != null && unit != "undefined" ? Convert.ToInt32(unit) : 0;
                decimal tmp_decimal = 0;
                // If TryParse fails under the current culture, the price stays 0, so "abc" saves
                // as 0 and the save does not fail.
                decimal.TryParse(price, out tmp_decimal);
                item.Price = tmp_decimal;
                detail.SubmitChanges();

                message = "Success~" + item.ItemID;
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
        /// Copies only the listed view columns into new objects, sorted by Seq descending, and
        /// serializes them as a JSON array string.
        /// </summary>
        public static string GetAllItemJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ItemView> itemGroupResult = db.Mst_ItemViews.Where(c => c.Active == true).OrderByDescending(c => c.Seq).Select(c => new Mst_ItemView
            {
                ItemID = c.ItemID,
                ItemName = c.ItemName,
                Unit = c.Unit,
                Price = c.Price,
                ItemGroupID = c.ItemGroupID,
                ItemGroupName = c.ItemGroupName,
                Seq = c.Seq,
                ItemNameSearchCode = c.ItemNameSearchCode,
                Note = c.Note,
                JointItemKey = c.JointItemKey
            }).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            var itemgroup_data = serializer.Serialize(itemGroupResult);
            return itemgroup_data;
        }

        /// <summary>
        /// Matches active items whose name, search code or joint key contains the text. Exactly one
        /// match returns "1~" plus its ID. Zero or several matches return the count formatted with
        /// N0, so 1234 matches read "0~Found 1,234 record(s)." under an English culture.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            List<string> result = (from c in db.Mst_Items
                                   where (c.ItemName.Contains(search_text) ||
                                   c.ItemNameSearchCode.Contains(search_text) ||
                                   c.JointItemKey.Contains(search_text)) &&
                                   c.Active == true
                                   select c.ItemID).ToList();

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
