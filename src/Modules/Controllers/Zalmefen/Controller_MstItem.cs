/*
 * Reads, searches, soft-deletes and saves item master records through a LINQ to SQL data context,
 * creating a new context in every method. Reads come from the Mst_ItemViews view and return only
 * rows whose Active flag is true, while writes go to the Mst_Items table. Delete, save and search
 * return strings of the form "Status~payload", where the text before the tilde tells the caller
 * the outcome. Saving an existing row logs its changed fields through Controller_SystemLog before
 * submitting, while the tracked original values are still available.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstItem
    {
        public static string GetAllItemJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Sorted by ascending price, unlike GetAllItem, which sorts descending; the projection
            // copies only the listed fields, so others such as Active are left at their defaults
            // in the JSON.
            var lst_item = _db.Mst_ItemViews
                .Where(c => c.Active == true)
                .OrderBy(c => c.Price)
                .Select(c => new Mst_ItemView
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
                    JointItemKey = c.JointItemKey,

                }).ToList();

            var JSONlist = new JavaScriptSerializer().Serialize(lst_item);

            return JSONlist;
        }
        public static List<Mst_ItemView> GetAllItem(string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            var lst_item = _db.Mst_ItemViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.Price).ToList();

            return lst_item;
        }
        public static Mst_ItemView GetItem(string Item_id, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Returns null when the ID is unknown or the item has been deactivated.
            var item = _db.Mst_ItemViews.Where(c => c.ItemID == Item_id && c.Active == true).FirstOrDefault();

            return item;
        }
        public static string DeleteItem(string Item_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            string status = "";

            try
            {
                Mst_Item a = new Mst_Item();
                // Only an active row can be deleted, so deleting twice yields the not-found error
                // on the second call.
                a = _db.Mst_Items.Where(c => c.ItemID == Item_id && c.Active == true).FirstOrDefault();
                if (a == null) { status = "Error~We can't find"; return status; }

                // A soft delete: the row stays in the table and only drops out of every
                // Active-filtered query.
                a.Active = false;
                a.ModifiedOn = DateTime.Now;
                a.ModifiedBy = user_id;
                a.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL try every pending update before raising a
                // conflict, which the catch below turns into an "Error~" message.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                status = "Success~";
            }
            catch (Exception e)
            {
                status = "Error~" + e.Message;

            }
            return status;

        }
        public static string SaveItem(string Item_id, string user_id, string Item_name, string unit, string price, string ItemGroup_id, string seq, string search_code, string note, string joint_key, string RequestID)
        {
            LINQ_ZalmefenDataContext _db;
            Mst_Item a;

            try
            {
                _db = new LINQ_ZalmefenDataContext();
                a = new Mst_Item();
                // An empty or null ID means create; any other value means edit an existing row.
                if (Item_id == "" || Item_id == null)
                {
                    // Looks for an active item that already uses the requested name, so a new item
                    // cannot duplicate it.
                    a = _db.Mst_Items.Where(c => c.ItemName == Item_name && c.Active == true && (Item_id == "" || (Item_id != "" && c.ItemID != Item_id))).FirstOrDefault();
                    if (a == null)
                    {
                        a = new Mst_Item
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        _db.Mst_Items.InsertOnSubmit(a);
                        // Item_id takes the generated key so the rest of the method refers to the
                        // inserted row.
                        Item_id = a.ItemID;
                    }
                    else if (a.ItemName == Item_name)
                    {
                        return "Error~Duplicate Item Name";
                    }
                }
                else
                {
                    // The edit path does not filter on Active, so an inactive item can still be
                    // updated by ID.
                    a = _db.Mst_Items.Where(c => c.ItemID == Item_id).FirstOrDefault();
                    if (a == null) { throw new Exception("System cannot find the record"); };
                }
                a.ModifiedBy = user_id;
                a.ModifiedOn = DateTime.Now;
                a.LastAction = Guid.NewGuid().ToString();
                a.ItemName = Item_name;
                a.ItemGroupID = ItemGroup_id;
                a.ItemNameSearchCode = search_code;
                // Null or empty note and joint key are stored as empty strings rather than null.
                a.Note = (String.IsNullOrEmpty(note)) ? "" : note;
                a.JointItemKey = (String.IsNullOrEmpty(joint_key)) ? "" : joint_key;

                // "undefined" is treated like a missing value; any other non-numeric text makes
                // Convert.ToInt32 throw, and the catch returns "Error~" with its message.
                if (seq != "" && seq != null && seq != "undefined")
                {
                    a.Seq = Convert.ToInt32(seq);
                }
                else
                {
                    a.Seq = 0;
                }

                if (unit != "" && unit != null && unit != "undefined")
                {
                    a.Unit = Convert.ToInt32(unit);
                }
                else
                {
                    a.Unit = 0;
                }

                // TryParse leaves the value at 0 when parsing fails, so "12.5" saves 12.5 but
                // "abc" or null saves a price of 0 without an error.
                decimal date = 0;
                decimal.TryParse(price, out date);

                a.Price = Convert.ToDecimal(date);

                // Must run before SubmitChanges, because the change set is cleared once submitted;
                // a new item is in Inserts, not Updates, so creation writes no update log.
                var updateChangeSet = _db.GetChangeSet().Updates.OfType<Mst_Item>().FirstOrDefault();

                if (updateChangeSet != null)
                {
                    // GetModifiedMembers gives each changed column's original and current value
                    // for the log.
                    List<ModifiedMemberInfo> _list = _db.Mst_Items.GetModifiedMembers(updateChangeSet).ToList();
                    if (Controller_SystemLog.WirteUpdateLog(_list, Item_id, user_id)) { };

                }

                _db.SubmitChanges();

                // On success the payload is the item's ID, either the existing one or the newly
                // generated one.
                return "Success~" + a.ItemID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Matches the text against name, search code, group name or joint key, and collects
            // only IDs so the count and single hit come from one query.
            var row_count = _db.Mst_ItemViews.Where(c => (c.ItemName.Contains(search_text) ||
                            c.ItemNameSearchCode.Contains(search_text) ||
                            c.ItemGroupName.Contains(search_text) ||
                            c.JointItemKey.Contains(search_text)) && c.Active == true).Select(c => c.ItemID).ToList();

            // Exactly one hit returns "1~" plus its ID; zero or several return "0~" with a count
            // formatted with group separators, for example 1234 shown as "1,234" under an English
            // culture.
            if (row_count.Count == 1)
            {
                return "1~" + row_count[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", row_count.Count.ToString("N0"));
            }
        }
    }
}
