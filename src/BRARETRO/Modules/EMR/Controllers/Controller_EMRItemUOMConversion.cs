/*
 * Reads, saves, soft-deletes and searches item unit-of-measure conversion records through a LINQ
 * to SQL data context. Reads query the EMR_ItemUOMConversionViews view and return either entity
 * objects or JSON text built with JavaScriptSerializer, while writes change rows of the
 * EMR_ItemUOMConversions table. Some methods check the caller's rights on program code "MASTER"
 * through Controller_User_Access before touching data: reads throw when denied, while delete and
 * save return an error string instead. Each call creates its own data context, so no tracked state
 * carries over between calls. Delete and save catch exceptions and report results as strings that
 * start with "Success~" or carry an "Error" prefix.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRItemUOMConversion
    {
        /// <summary>
        /// Program code passed to every permission check in this class, paired with the action name
        /// "read", "create", "update" or "delete".
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        // ================= GET ALL (LIST) =================
        public static List<EMR_ItemUOMConversionView> GetAllUOMCoverstion(string RequestID)
        {
            // Denied read access throws instead of returning an error string, so callers must
            // handle the exception.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Only active rows are returned, sorted by Name ascending; the query runs against the
            // database at ToList.
            return da.EMR_ItemUOMConversionViews
                     .Where(c => c.Active == true)
                     .OrderBy(c => c.Name)
                     .ToList();
        }

        // ================= GET ALL (JSON - FULL) =================
        public static string GetAllUOMCovDataJSON(string RequestID)
        {
            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Active rows, newest CreatedOn first, are copied into new view objects holding only
            // the listed fields; fields not listed keep their default values in the JSON.
            var data = da.EMR_ItemUOMConversionViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_ItemUOMConversionView()
                {
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    ItemUOMCovID = c.ItemUOMCovID,
                    Name = c.Name,
                    FromUOM = c.FromUOM,
                    ToUOM = c.ToUOM,
                    Conversion = c.Conversion,
                    fromUOMID = c.fromUOMID,
                    toUOMID = c.toUOMID,
                    ShowSeq = c.ShowSeq,
                    CreatedByCode = c.CreatedByCode,
                    Status = c.Status
                })
                .ToList();

            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(data);
        }

        // ================= GET ALL (BY ITEM) =================
        public static string GetAllUOMCovDataJSONbyUOMID(string uom_id, string item_id, string RequestID)
        {
            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Same shape as the full list, narrowed to one ItemID, and it also copies the from and
            // to label fields that the other JSON methods leave out.
            var data = da.EMR_ItemUOMConversionViews
                .Where(c => c.Active == true && c.ItemID == item_id)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_ItemUOMConversionView()
                {
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    ItemUOMCovID = c.ItemUOMCovID,
                    Name = c.Name,
                    FromUOM = c.FromUOM,
                    ToUOM = c.ToUOM,
                    Conversion = c.Conversion,
                    fromUOMID = c.fromUOMID,
                    fromUOMlabel = c.fromUOMlabel,
                    toUOMlabe = c.toUOMlabe,
                    toUOMID = c.toUOMID,
                    ShowSeq = c.ShowSeq,
                    CreatedByCode = c.CreatedByCode,
                    Status = c.Status
                })
                .ToList();

            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(data);
        }

        // ================= GET ALL (JSON - BY NAME) =================
        public static string GetAllUOMCovJSON(string RequestID)
        {
            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Same fields as the full list, but sorted by Name in descending order rather than by
            // creation time.
            var data = da.EMR_ItemUOMConversionViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.Name)
                .Select(c => new EMR_ItemUOMConversionView()
                {
                    ItemName = c.ItemName,
                    ItemNo = c.ItemNo,
                    ItemUOMCovID = c.ItemUOMCovID,
                    Name = c.Name,
                    FromUOM = c.FromUOM,
                    ToUOM = c.ToUOM,
                    Conversion = c.Conversion,
                    fromUOMID = c.fromUOMID,
                    toUOMID = c.toUOMID,
                    ShowSeq = c.ShowSeq,
                    CreatedByCode = c.CreatedByCode,
                    Status = c.Status
                })
                .ToList();

            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(data);
        }

        // ================= GET CONVERSION =================
        public static string GetUOMCovByUOM(string uom_id)
        {
            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Takes the Conversion of the first active row whose FromUOM matches; with several
            // matches, nothing here sets which one comes first.
            return da.EMR_ItemUOMConversionViews
                     .Where(c => c.Active == true && c.FromUOM == uom_id)
                     .Select(c => c.Conversion)
                     .FirstOrDefault()
                     .ToString();
        }

        // ================= GET ONE =================
        public static EMR_ItemUOMConversionView GetUOMCoverstion(string uom_cov_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Returns null when the ID is unknown or the row is inactive.
            return da.EMR_ItemUOMConversionViews
                     .Where(c => c.ItemUOMCovID == uom_cov_id && c.Active == true)
                     .FirstOrDefault();
        }

        // ================= DELETE =================
        public static string DeleteUOMConverstion(string uom_cov_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record";

                EMR_ItemUOMConversion uom = new EMR_ItemUOMConversion();

                // Only active rows match, so deleting the same ID twice returns "Error~We can't
                // find" the second time.
                uom = da.EMR_ItemUOMConversions
                        .Where(c => c.ItemUOMCovID == uom_cov_id && c.Active == true)
                        .FirstOrDefault();

                if (uom == null) return "Error~We can't find";

                // Soft delete: the row stays in the table and is hidden from every query here,
                // since each one filters on Active.
                uom.Active = false;
                uom.ModifiedOn = DateTime.Now;
                uom.ModifiedBy = user_id;
                uom.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, all pending updates are attempted and any conflicts are
                // reported together at the end as an exception, which the catch turns into
                // "Error~" plus its message.
                da.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        // ================= SAVE =================
        public static string SaveUOMConverstion(
            string uom_cov_id, string user_id, string item_id,
            string fromuom, string touom, string conversion,
            string status, string seq, string name, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext da = new LINQ_MasterDataContext();

                EMR_ItemUOMConversion det = new EMR_ItemUOMConversion();
                EMR_ItemUOMConversion chk = new EMR_ItemUOMConversion();

                // Rejects the save when an active row already has the same from unit, to unit,
                // item and conversion value; the check runs before the create-or-update branch, so
                // it applies to both.
                var dupData = da.EMR_ItemUOMConversions
                    .FirstOrDefault(c =>
                        c.FromUOM == fromuom &&
                        c.ToUOM == touom &&
                        c.ItemID == item_id &&
                        c.Conversion == Convert.ToDecimal(conversion) &&
                        c.Active == true);

                if (dupData != null)
                    throw new Exception("Duplicate Data, Please check!");

                // ===== CREATE =====
                if (uom_cov_id == "" || uom_cov_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return " Error : You don't have permission to create record";

                    // Only the key, creation stamp and Active flag are set here; the remaining
                    // fields are filled below by code shared with the update path.
                    det = new EMR_ItemUOMConversion()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemUOMCovID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    // Queues the insert; nothing is written until SubmitChanges at the end.
                    da.EMR_ItemUOMConversions.InsertOnSubmit(det);

                    // Stores the new key in the ID variable so later steps use the new record's
                    // ID.
                    uom_cov_id = det.ItemUOMCovID;

                    chk = da.EMR_ItemUOMConversions
                            .FirstOrDefault(c => c.Name == name && c.Active == true);
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return " Error : You don't have permission to update this record";

                    // The lookup ignores Active, so an update can reach a row that was
                    // soft-deleted.
                    det = da.EMR_ItemUOMConversions
                            .FirstOrDefault(c => c.ItemUOMCovID == uom_cov_id);

                    if (det == null)
                        throw new Exception("System cannot find the record");
                }

                // Text that does not parse leaves the value at 0; for example "abc" gives 0, while
                // "2.5" gives 2.5 under a culture that uses a dot as the decimal separator.
                decimal ShowSeq = 0;
                decimal.TryParse(seq, out ShowSeq);

                decimal conv = 0;
                decimal.TryParse(conversion, out conv);

                det.ModifiedBy = user_id;
                det.ModifiedOn = DateTime.Now;
                det.LastAction = Guid.NewGuid().ToString();

                det.ItemID = item_id;
                det.Name = name;
                det.FromUOM = fromuom;
                det.ToUOM = touom;
                det.Conversion = conv;
                det.ShowSeq = ShowSeq;
                // The literal text "undefined" is mapped to "Active"; any other value, including
                // empty, is stored as given.
                det.Status = (status == "undefined") ? "Active" : status;

                // ===== LOG =====
                var ToBeUpdated = da.GetChangeSet().Updates.OfType<EMR_ItemUOMConversion>().FirstOrDefault();

                if (ToBeUpdated != null)
                {
                    // Must run before SubmitChanges, because after a submit the change set is
                    // cleared and the original values needed for the modified-member list are
                    // gone.
                    Controller_SystemLog.WirteUpdateLog(
                        da.EMR_ItemUOMConversions.GetModifiedMembers(ToBeUpdated).ToList(),
                        uom_cov_id,
                        user_id);
                }

                da.SubmitChanges();

                // Returns the key of the created or updated record after "Success~".
                return "Success~" + det.ItemUOMCovID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        // ================= SEARCH =================
        public static string do_single_search(string search_text, string RequestID)
        {
            // Denied access throws, like the other read methods.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext da = new LINQ_MasterDataContext();

            // Contains becomes a SQL LIKE match, so the text can match anywhere in Status or Name.
            var search_list = da.EMR_ItemUOMConversionViews
                               .Where(c => (c.Status.Contains(search_text) || c.Name.Contains(search_text))
                                           && c.Active == true)
                               .Select(c => c.ItemUOMCovID)
                               .ToList();

            // Exactly one hit returns "1~" plus its ID; zero or several hits take the other
            // branch.
            if (search_list.Count == 1)
            {
                return "1~" + search_list[0];
            }
            else
            {
                // N0 adds group separators, so 1234 hits give "0~Found 1,234 record(s)." under an
                // English culture.
                return string.Format("0~Found {0} record(s).", search_list.Count.ToString("N0"));
            }
        }
    }
}
