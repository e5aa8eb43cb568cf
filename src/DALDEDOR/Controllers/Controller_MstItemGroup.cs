/*
 * Static operations for item group master records: permission-checked reads, soft delete, create
 * or update with duplicate-name renaming, and several JSON listings. Every method checks
 * Controller_User_Access.CheckProgramAccess with the shared program code and an action verb before
 * querying, and then uses its own LINQ_MasterDataContext, so calls share no other state. Reads go
 * through the Mst_ItemGroupViews view filtered to Active rows, while writes go through the
 * Mst_ItemGroups table. Write methods report their outcome as "Success~..." or "Error~..."
 * strings, but permission failures use "Error : ..." with no tilde, so callers splitting on "~"
 * must handle both forms.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;


namespace BRARETRO.Modules.DALDEDOR.Controllers
{
    public class Controller_MstItemGroup
    {
        /// <summary>
        /// Program code passed to every access check in this class, paired with "read", "create",
        /// "update" or "delete".
        /// </summary>
        static string AccessProgramCode = ("MASTER");

        /// <summary>
        /// Returns null rather than an empty list when read access is denied; otherwise all active
        /// rows in no particular order.
        /// </summary>
        public static List<Mst_ItemGroupView> GetAllItemGroup(string RequestID)
        {
            // Check For Program Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_ItemGroupViews.Where(c => c.Active == true).ToList();
        }

        /// <summary>
        /// Unlike the other readers, a denied read throws instead of returning a message; an
        /// unknown or inactive id gives null.
        /// </summary>
        public static Mst_ItemGroupView GetItemGroup(string itemgp_id, string RequestID)
        {
            // Check For Program Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            return db.Mst_ItemGroupViews.Where(c => c.ItemGroupID == itemgp_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row is kept and only marked inactive, which hides it from every Active
        /// filter in this class. A missing or already inactive id returns "Error~We can't find".
        /// </summary>
        public static string DeleteItemGroup(string itemgp_id, string user_id, string RequestID)
        {            
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                Mst_ItemGroup data = new Mst_ItemGroup();
                data = db.Mst_ItemGroups.Where(c => c.ItemGroupID == itemgp_id && c.Active == true).FirstOrDefault();
                if (data == null) return "Error~We can't find";

                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = user_id;
                // A fresh GUID is stored in LastAction on each write, both here and in
                // SaveItemGroup.
                data.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, conflicts are collected and reported together in one
                // exception, which the catch turns into an "Error~" message.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);


                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// An empty or null itemgp_id means create; anything else updates that id. On success
        /// returns "Success~" followed by the record's ItemGroupID.
        /// </summary>
        public static string SaveItemGroup(string itemgp_id, string itemgp_name, string remark, string parent_id, string is_parent, string seq, string stock_type, string itemgroup_type, string user_id, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                Mst_ItemGroup data = new Mst_ItemGroup();
                Mst_ItemGroup data_duplicate = new Mst_ItemGroup();

                if (itemgp_id == "" || itemgp_id == null)
                {
                    // Check For Program Access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";

                    // A new record gets a GUID id and a code from Controller_RunningNo under the
                    // "DALDEDOR_ItemGroup" key; the remaining fields are set further down, shared
                    // with the update path.
                    data = new Mst_ItemGroup
                    {
                        CreatedBy = user_id,
                        CreatedOn = System.DateTime.Now,
                        Active = true,
                        ItemGroupID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        ItemGroupCode = Controller_RunningNo.GetNewRunningCode("DALDEDOR_ItemGroup", user_id),
                    };
                    // The insert is only queued; nothing reaches the database until SubmitChanges
                    // at the end, so an exception before then leaves no new row.
                    db.Mst_ItemGroups.InsertOnSubmit(data);
                    itemgp_id = data.ItemGroupID;

                    // On create, any active row with the same name counts as a duplicate; the
                    // database query does not see the row queued just above.
                    data_duplicate = db.Mst_ItemGroups.Where(c => c.ItemGroupName == itemgp_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    // Check For Program Access
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";


                    // This lookup ignores Active, so an inactive record can still be updated,
                    // though Active itself is not changed here.
                    data = db.Mst_ItemGroups.Where(c => c.ItemGroupID == itemgp_id).FirstOrDefault();
                    if (data == null) throw new Exception("System cannot find the record");

                    // The record being edited is excluded, so saving it under its own current name
                    // is not treated as a duplicate.
                    data_duplicate = db.Mst_ItemGroups.Where(c => c.ItemGroupName == itemgp_name && c.ItemGroupID != itemgp_id && c.Active == true).FirstOrDefault();
                }

                if (data_duplicate != null)
                {
                    // Finds the first free name by appending a counter. Example: if "Tools" and
                    // "Tools(1)" are both active, the loop tries "Tools", then "Tools(1)", then
                    // "Tools(2)", which is free, so the group is saved as "Tools(2)".
                    int count = 1;
                    string searchCustName = itemgp_name;
                    string custName = itemgp_name;
                    bool customerDuplicate = true;
                    while (customerDuplicate)
                    {
                        // This query does not exclude the edited record, and each pass hits the
                        // database again.
                        data_duplicate = db.Mst_ItemGroups.Where(c => c.ItemGroupName == searchCustName && c.Active == true).FirstOrDefault();
                        if (data_duplicate != null)
                        {
                            // The suffix is always built from the original name, so names never
                            // stack like "Tools(1)(2)".
                            string renamedTo = string.Format("{0}({1})", custName, count++);
                            searchCustName = renamedTo;
                            customerDuplicate = true;
                        }
                        else { customerDuplicate = false; }
                    }
                    itemgp_name = searchCustName;
                }

                int iSeq = 0;

                // An empty or non-numeric seq leaves iSeq at 0.
                int.TryParse(seq, out iSeq);



                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();
                // The "%27" to apostrophe replacement happens after the duplicate search, so that
                // search compared the name as received.
                data.ItemGroupName = itemgp_name.Replace("%27", "'");
                data.Remark = (string.IsNullOrEmpty(remark)) ? "" : remark;
                data.Seq = iSeq;
                data.StockType = stock_type;
                data.itemGroupType = itemgroup_type;
                // Only the exact strings "true" and "false" change IsParent and ParentID; any
                // other value leaves them as they were, which on create means the entity's
                // defaults. "true" stores parent_id, "false" clears ParentID to an empty string.
                switch (is_parent)
                {
                    case "true":
                        data.IsParent = true;
                        data.ParentID = parent_id;
                        break;
                    case "false":
                        data.IsParent = false;
                        data.ParentID = "";
                        break;
                    default:
                        break;
                }

                // Updates holds only modified existing entities, so a create normally finds
                // nothing and writes no log. Logging must run before SubmitChanges, because
                // GetModifiedMembers compares current values with the originals the context still
                // holds; the log result is ignored.
                Mst_ItemGroup data_1 = db.GetChangeSet().Updates.OfType<Mst_ItemGroup>().FirstOrDefault();
                if (data_1 != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Mst_ItemGroups.GetModifiedMembers(data_1).ToList(), itemgp_id, user_id))
                    {
                        // Log could not be written due to error
                    }
                }

                // One submit writes either the insert or the update; any failure is returned as
                // "Error~" plus the message.
                db.SubmitChanges();


                return "Success~" + data.ItemGroupID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Active rows, newest CreatedOn first, projected to a subset of columns and serialized as
        /// a JSON array. A denied read returns a plain message, not JSON.
        /// </summary>
        public static string GetAllItemGroupDataJSON(string RequestID)
        {
            // Check For Program Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return ("Error : You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ItemGroupView> itemgroup = db.Mst_ItemGroupViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn)
                .Select(c => new Mst_ItemGroupView
                {                    
                    ItemGroupID = c.ItemGroupID,
                    ItemGroupName = c.ItemGroupName,
                    ImageID = c.ImageID,
                    Remark = c.Remark,
                    ParentTypeName = c.ParentTypeName,
                    IsParent = c.IsParent,
                    Seq = c.Seq,
                    StockType = c.StockType,
                    CreatedByCode = c.CreatedByCode,
                    itemGroupType = c.itemGroupType,
                    
                }).ToList();

            var json = new JavaScriptSerializer().Serialize(itemgroup);
            return json;
        }

        /// <summary>
        /// search_all "true" returns every active row; otherwise search_period "true" keeps rows
        /// whose CreatedOn date falls between from_date and to_date inclusive, and "false" keeps
        /// rows created on from_date only. Any other search_period value matches nothing unless
        /// search_all is "true". Results are sorted by name, descending.
        /// </summary>
        public static string GetAllItemGroupJSON(string RequestID,string from_date, string to_date ,string search_date, string search_period, string search_all)
        {
            // Check For Program Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return ("Error : You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // Dates must be "yyyy-MM-dd"; on a parse failure TryParseExact overwrites the Today
            // default with DateTime.MinValue.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);

            List<Mst_ItemGroupView> itemgroup = db.Mst_ItemGroupViews.Where(c => c.Active == true && (search_all == "true" || (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date || search_period == "false" && c.CreatedOn.Date ==from_date_search.Date))).OrderByDescending(c => c.ItemGroupName)
                .Select(c => new Mst_ItemGroupView
                {
                    ItemGroupID = c.ItemGroupID,
                    ItemGroupName = c.ItemGroupName,
                    ImageID = c.ImageID,
                    Remark = c.Remark,
                    ParentTypeName = c.ParentTypeName,
                    IsParent = c.IsParent,
                    Seq = c.Seq,
                    StockType = c.StockType,
                    CreatedByCode = c.CreatedByCode,
                    itemGroupType = c.itemGroupType,
                }).ToList();


            var json = new JavaScriptSerializer().Serialize(itemgroup);

            return json;
        }

        /// <summary>
        /// An empty searchText returns all active rows; otherwise name, code or parent type name
        /// must contain it. Results are sorted by name ascending and built as Newtonsoft JSON
        /// objects rather than with JavaScriptSerializer.
        /// </summary>
        public static string GetAllGroupDataJSON(string RequestID, string searchText)
        {
            // Check For Program Access
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return ("Error : You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            List<Mst_ItemGroupView> itemgroup = db.Mst_ItemGroupViews
                .Where(c => c.Active == true && (searchText == "" || (c.ItemGroupName.Contains(searchText) ||
                c.ItemGroupCode.Contains(searchText) || c.ParentTypeName.ToString().Contains(searchText)))).OrderBy(c => c.ItemGroupName).ToList();

            dynamic jsonArr = new JArray();
            foreach (var item in itemgroup)
            {
                dynamic jsonObj = new JObject();
                jsonObj.ItemGroupID = item.ItemGroupID;
                jsonObj.ItemGroupName = item.ItemGroupName;
                jsonObj.ImageID = item.ImageID;
                jsonObj.Remark = item.Remark;
                jsonObj.ParentTypeName = item.ParentTypeName;
                jsonObj.IsParent = item.IsParent;
                jsonObj.Seq = item.Seq;

                jsonObj.StockType = item.StockType;
                jsonObj.CreatedByCode = item.CreatedByCode;
                jsonObj.itemGroupType = item.itemGroupType;

                jsonArr.Add(jsonObj);
            }

            string json = jsonArr.ToString();

            return json;
        }

        /// <summary>
        /// Returns "1~" plus the id only when exactly one active row matches on name, parent type,
        /// remark, Seq text or stock type. Zero or several matches give "0~Found N record(s).",
        /// with N formatted with thousands separators.
        /// </summary>
        public static String do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return ("Error : You don't have permission to view this page.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            var results = db.Mst_ItemGroupViews.Where(c =>
            (c.ItemGroupName.Contains(search_text) ||
            c.ParentTypeName.Contains(search_text) ||
            c.Remark.Contains(search_text) ||
            c.Seq.ToString().Contains(search_text) ||
            c.StockType.Contains(search_text)) && c.Active==true).Select(c => c.ItemGroupID).ToList();

            if (results.Count == 1)
            {
                return "1~" + results[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", results.Count.ToString("N0"));
            }
        }
    }
}
