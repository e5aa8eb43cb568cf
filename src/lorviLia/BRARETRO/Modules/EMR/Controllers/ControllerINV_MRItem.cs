/*
 * Static helpers for item units of measure (UOM) on LINQ_MasterDataContext: listing an item's
 * active UOMs, returning them as JSON, fetching one, soft-deleting, saving with automatic label
 * de-duplication, and a text search. Each method creates its own data context, so no entity state
 * carries over between calls. Methods that take a RequestID first call
 * Controller_User_Access.CheckProgramAccess with a read, create, update or delete action. Read
 * methods throw on denial, while the delete and save methods return a message string instead. Most
 * of the write results are strings such as "Success~..." or "Error~...", split on the tilde.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq.SqlClient;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class ControllerINV_MRItem
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        /// <summary>
        /// Only active rows for the given item, sorted by label; an item with no UOMs yields an
        /// empty list.
        /// </summary>
        public static List<EMR_ItemUOMView> GetAllUOM(string item_id)
        {
            var masterDB = new LINQ_MasterDataContext();
            var data = masterDB.EMR_ItemUOMViews.Where(c => c.Active == true && c.ItemID == item_id).OrderBy(c => c.UomLabel).ToList();
            return data;
        }
        /// <summary>
        /// Same as GetAllUOM but leaves out the row whose ItemUOMID equals fromuom_id, so the list
        /// offers every other unit of the item.
        /// </summary>
        public static List<EMR_ItemUOMView> GetAllUOMWithoutFromUOM(string item_id, string fromuom_id)
        {
            var masterDB = new LINQ_MasterDataContext();
            var data = masterDB.EMR_ItemUOMViews.Where(c => c.Active == true && c.ItemID == item_id && c.ItemUOMID != fromuom_id).OrderBy(c => c.UomLabel).ToList();
            return data;
        }
        /// <summary>
        /// If the item is active and has a PrimaryItemID, the UOMs of that primary item are
        /// returned instead of its own.
        /// </summary>
        public static string GetAllUOMDataJSON(string item_id)
        {
            var masterDB = new LINQ_MasterDataContext();
            var primary_item = masterDB.EMR_Items.Where(c => c.Active == true && c.ItemID == item_id && c.PrimaryItemID != null).FirstOrDefault();

            if (primary_item != null)
            {
                item_id = primary_item.PrimaryItemID;
            }

            // The literal "All" turns off the item filter, so every active UOM is returned; the
            // projection copies only the fields later written to JSON, ordered by ShowSeq.
            var data = masterDB.EMR_ItemUOMViews
                .Where(c => (item_id == "All" || c.ItemID == item_id) && c.Active == true)
                .OrderBy(c => c.ShowSeq)
                .Select(c => new EMR_ItemUOMView
                {
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    ItemUOMID = c.ItemUOMID,
                    UomLabel = c.UomLabel,
                    ShowSeq = c.ShowSeq,
                    CreatedByCode = c.CreatedByCode,
                    Status = c.Status,
                }).ToList();

            dynamic jarray;
            // ToList does not return null, so in practice this branch runs when no rows match, and
            // the result is an empty JSON array.
            if (data == null || !data.Any())
            {
                return new JArray().ToString();
            }
            else
            {
                jarray = new JArray();
                foreach (var item in data)
                {
                    // Assigning properties on a dynamic JObject creates JSON keys with those same
                    // names.
                    dynamic jobject = new JObject();
                    jobject.ItemName = item.ItemName;
                    jobject.ItemNo = item.ItemNo;
                    jobject.ItemUOMID = item.ItemUOMID;
                    jobject.UomLabel = item.UomLabel;
                    jobject.ShowSeq = item.ShowSeq;
                    jobject.CreatedByCode = item.CreatedByCode;
                    jobject.Status = item.Status;

                    jarray.Add(jobject);
                }
                return jarray.ToString();
            }
        }
        /// <summary>
        /// Lists active UOMs of all items, sorted by label descending, and serializes them with
        /// JavaScriptSerializer rather than Json.NET.
        /// </summary>
        public static string GetAllUOMJSON(string RequestID)
        {
            // On denial this throws "No Access." instead of returning an error string.
            var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!check_permission)
                throw new Exception("No Access.");

            var db = new LINQ_MasterDataContext();

            var AllItem = (from data in db.EMR_ItemUOMViews
                           where data.Active == true
                           orderby data.UomLabel descending

                           select new EMR_ItemUOMView
                           {
                               ItemName = data.ItemName,
                               ItemNo = data.ItemNo,
                               ItemUOMID = data.ItemUOMID,
                               UomLabel = data.UomLabel,
                               ShowSeq = data.ShowSeq,

                               CreatedByCode = data.CreatedByCode,
                               Status = data.Status,
                           }).ToList();

            string item_string = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(AllItem);
            return item_string;

        }

        /// <summary>
        /// Returns null when the ID is unknown or the row is inactive.
        /// </summary>
        public static EMR_ItemUOMView GetUOM(string uom_id, string RequestID)
        {
            var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!check_permission)
                throw new Exception("No Access.");

            var masterDB = new LINQ_MasterDataContext();
            var uom = masterDB.EMR_ItemUOMViews.Where(c => c.ItemUOMID == uom_id && c.Active == true).FirstOrDefault();
            return uom;

        }
        /// <summary>
        /// Soft delete: the row is kept with Active set to false. A second delete of the same ID
        /// finds no active row and returns "Error~We can't find".
        /// </summary>
        public static string DeleteUOM(string uom_id, string user_id, string RequestID)
        {
            var masterDB = new LINQ_MasterDataContext();
            try
            {
                var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete");
                if (!check_permission)
                    return "Error : You don't have permission to delete this record";

                // The new instance is replaced at once by the query result.
                var item_uom = new EMR_ItemUOM();
                item_uom = masterDB.EMR_ItemUOMs.Where(c => c.ItemUOMID == uom_id && c.Active == true).FirstOrDefault();
                if (item_uom == null)
                {
                    return "Error~We can't find";
                }
                item_uom.Active = false;
                item_uom.ModifiedOn = DateTime.Now;
                item_uom.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every change.
                item_uom.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries all pending updates before reporting
                // conflicts; any exception is caught below and returned as "Error~" plus its
                // message.
                masterDB.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// A null or empty uom_id creates a record, and any other value updates that record. On
        /// success it returns "Success~" plus the record's ID; exceptions become "Error~" plus the
        /// message.
        /// </summary>
        public static String SaveUOM(string uom_id, string user_id, string uom_label, string status, string seq, string item_id, string RequestID)
        {
            try
            {
                var masterDB = new LINQ_MasterDataContext();
                var uom = new EMR_ItemUOM();
                var obj_uom = new EMR_ItemUOM();
                if (uom_id == "" || uom_id == null)
                {
                    var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create");
                    if (!check_permission)
                        return " Error : You don't have permission to create record";

                    // The ID is generated here. InsertOnSubmit only queues the row, so the
                    // duplicate query below does not see the new record.
                    uom = new EMR_ItemUOM
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemUOMID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    masterDB.EMR_ItemUOMs.InsertOnSubmit(uom);
                    uom_id = uom.ItemUOMID;
                    obj_uom = masterDB.EMR_ItemUOMs
                        .Where(c => c.UomLabel == uom_label && c.ItemID == item_id && c.ItemUOMID != uom_id && c.Active == true).FirstOrDefault();
                }
                else
                {
                    var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update");
                    if (!check_permission)
                        return " Error : You don't have permission to update this record";

                    // This lookup does not filter on Active, so an inactive record can still be
                    // edited; a missing ID throws and comes back as "Error~System cannot find the
                    // record".
                    uom = masterDB.EMR_ItemUOMs.Where(c => c.ItemUOMID == uom_id).FirstOrDefault();
                    if (uom == null)
                        throw new Exception("System cannot find the record");
                    obj_uom = masterDB.EMR_ItemUOMs
                        .Where(c => c.UomLabel == uom_label && c.ItemID == item_id && c.ItemUOMID != uom_id && c.Active == true).FirstOrDefault();
                }

                // The duplicate check above is per item, but this loop tests each candidate label
                // against active UOMs of all items. Example: if "Box" and "Box(1)" exist, "Box" is
                // taken, then "Box(1)" is taken, and "Box(2)" is free, so the label becomes
                // "Box(2)".
                if (obj_uom != null)
                {
                    // uom_label unit naming add (num) ex. Box, Box(1), Box(2)
                    int countUOM = 1;
                    string resultUOMName = uom_label;
                    string srcUOMName = uom_label;
                    bool isUOMRecordExisted = true;
                    while (isUOMRecordExisted)
                    {
                        obj_uom = masterDB.EMR_ItemUOMs.Where(c => c.UomLabel == resultUOMName && c.Active == true).FirstOrDefault();
                        if (obj_uom != null)
                        {
                            string newResult = srcUOMName + "(" + countUOM++ + ")";
                            resultUOMName = newResult;
                            isUOMRecordExisted = true;
                        }
                        else
                        {
                            isUOMRecordExisted = false;
                        }
                    }
                    uom_label = resultUOMName;

                }

                // If parsing fails, dec_seq stays 0, so an empty or non-numeric seq saves ShowSeq
                // as 0.
                decimal dec_seq;
                decimal.TryParse(seq, out dec_seq);
                var provider = new System.Globalization.CultureInfo("en-US");

                uom.ModifiedBy = user_id;
                uom.ModifiedOn = DateTime.Now;
                uom.LastAction = Guid.NewGuid().ToString();
                uom.ItemID = item_id;
                uom.UomLabel = uom_label;
                uom.ShowSeq = dec_seq;
                uom.Status = status;

                // On an update the modified entity is in the change set's Updates, and its changed
                // members are logged before SubmitChanges. A new record sits in Inserts instead,
                // so nothing is logged for a create.
                var updateObj = masterDB.GetChangeSet().Updates.OfType<EMR_ItemUOM>().FirstOrDefault();
                if (updateObj != null)
                {
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(masterDB.EMR_ItemUOMs.GetModifiedMembers(updateObj).ToList(), uom_id, user_id);
                }

                masterDB.SubmitChanges();
                return "Success~" + uom.ItemUOMID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Matches active rows whose Status or UomLabel contains the text.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var check_permission = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!check_permission)
                throw new Exception("No Access.");

            var masterDB = new LINQ_MasterDataContext();
            var list = masterDB.EMR_ItemUOMViews.Where(c => (c.Status.Contains(search_text) || c.UomLabel.Contains(search_text)) && c.Active == true).Select(c => c.ItemUOMID).ToList();
            // Exactly one match returns "1~" plus its ID, so the caller can open it directly.
            if (list.Count == 1)
            {
                return "1~" + list[0];
            }

            // Any other count returns "0~Found N record(s).", with N in N0 format, e.g. 1234
            // becomes "1,234".
            return string.Format("0~Found {0} record(s).", list.Count.ToString("N0"));

        }
    }
}
