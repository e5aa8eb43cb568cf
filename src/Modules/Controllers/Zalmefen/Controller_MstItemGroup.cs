/*
 * Lists, fetches, soft-deletes, saves and searches item groups, each method using its own data
 * context, reading from the Mst_ItemGroupViews view and writing to the Mst_ItemGroups table. Only
 * active rows are returned by reads and searches. Delete, save and search answer with
 * "Status~payload" strings, and saving an existing group records its changed fields through
 * Controller_SystemLog before the changes are submitted.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstItemGroup
    {
        public static string GetAllItemGroupJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Groups are ordered by code, and each row is copied field by field into a JObject so
            // the JSON holds only these five properties.
            var lst_item = _db.Mst_ItemGroupViews.Where(c => c.Active == true).OrderBy(c => c.ItemGroupCode).ToList();

            JArray jarr = new JArray();
            foreach (var itemlist in lst_item)
            {
                dynamic jobj = new JObject();
                jobj.ItemGroupID = itemlist.ItemGroupID;
                jobj.ItemGroupCode = itemlist.ItemGroupCode;
                jobj.ItemGroupName = itemlist.ItemGroupName;
                jobj.ItemGroupSeq = itemlist.ItemGroupSeq;
                jobj.Note = itemlist.Note;
                jarr.Add(jobj);
            }

            var JSONlist = jarr.ToString();

            return JSONlist;
        }
        public static Mst_ItemGroupView GetItemGroup(string group_id, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Returns null when the ID is unknown or the group is inactive.
            var item = _db.Mst_ItemGroupViews.Where(c => c.ItemGroupID == group_id && c.Active == true).FirstOrDefault();

            return item;
        }
        public static string DeleteItemGroup(string group_id, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            string status;

            try
            {
                Mst_ItemGroup a = new Mst_ItemGroup();
                // Only an active group can be deleted, so a repeated delete returns the not-found
                // error.
                a = _db.Mst_ItemGroups.Where(c => c.ItemGroupID == group_id && c.Active == true).FirstOrDefault();
                if (a == null) { status = "Error~We can't find"; return status; }

                // Soft delete: the row stays in the table but every Active-filtered query stops
                // returning it.
                a.Active = false;
                a.ModifiedOn = DateTime.Now;
                a.ModifiedBy = RequestID;
                a.LastAction = Guid.NewGuid().ToString();
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                status = "Success~";
            }
            catch (ChangeConflictException)
            {
                status = "Success~";
            }
            return status;

        }
        public static string SaveItemGroup(string group_id, string group_code, string group_name, string group_seq, string note, string RequestID)
        {
            LINQ_ZalmefenDataContext _db;
            Mst_ItemGroup a;

            try
            {
                _db = new LINQ_ZalmefenDataContext();
                a = new Mst_ItemGroup();
                // An empty or null ID means create a new group; otherwise the existing group is
                // loaded and edited.
                if (group_id == "" || group_id == null)
                {
                    a = _db.Mst_ItemGroups.Where(c => c.Active == true && c.ItemGroupID == group_id).FirstOrDefault();
                    if (a == null)
                    {
                        a = new Mst_ItemGroup
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemGroupID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        _db.Mst_ItemGroups.InsertOnSubmit(a);
                        // group_id takes the generated key so later steps, including the log call,
                        // refer to the new row.
                        group_id = a.ItemGroupID;
                    }
                }
                else
                {
                    // The edit lookup ignores Active, so inactive groups can still be edited by
                    // ID.
                    a = _db.Mst_ItemGroups.Where(c => c.ItemGroupID == group_id).FirstOrDefault();
                    if (a == null) { throw new Exception("System cannot find the record"); };
                }
                a.ItemGroupCode = group_code;
                a.ItemGroupName = group_name;
                int date = 0;
                // A missing or non-numeric sequence leaves the value at 0, so "abc" saves as 0
                // instead of failing.
                int.TryParse(group_seq, out date);
                a.ItemGroupSeq = date;

                a.Note = note;
                a.ModifiedBy = RequestID;
                a.ModifiedOn = DateTime.Now;
                a.LastAction = Guid.NewGuid().ToString();

                // Must come before SubmitChanges, which clears the change set; a newly inserted
                // group is not an update, so creation produces no log entry.
                var updateChangeSet = _db.GetChangeSet().Updates.OfType<Mst_ItemGroup>().FirstOrDefault();

                if (updateChangeSet != null)
                {
                    List<ModifiedMemberInfo> _list = _db.Mst_ItemGroups.GetModifiedMembers(updateChangeSet).ToList();
                    if (Controller_SystemLog.WirteUpdateLog(_list, group_id, RequestID)) { };

                }

                _db.SubmitChanges();

                // On success the payload is the group's ID, whether existing or newly generated.
                return "Success~" + a.ItemGroupID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext _db = new LINQ_ZalmefenDataContext();

            // Searches code, name and note of active groups, collecting only IDs.
            var row_count = _db.Mst_ItemGroupViews.Where(c => (c.ItemGroupCode.Contains(search_text) ||
                            c.ItemGroupName.Contains(search_text) ||
                            c.Note.Contains(search_text)) && c.Active == true).Select(c => c.ItemGroupID).ToList();

            // One match returns "1~" with its ID; zero or several return "0~" with the count in N0
            // format, for example "0~Found 0 record(s).".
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
