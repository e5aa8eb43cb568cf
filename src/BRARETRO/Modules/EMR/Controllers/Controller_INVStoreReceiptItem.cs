/*
 * Reads, soft-deletes and saves the line items of a stock receipt through a LINQ to SQL data
 * context, with each method creating its own context. Reads return only rows whose Active flag is
 * true, so the delete, which only clears that flag, hides an item from both the JSON listing and
 * the single-item lookup. Single-item read, delete and save first check the user's rights on the
 * shared program code, using the read, delete, create or update action that matches the call. The
 * write methods report their outcome as text beginning with Success~ or Error rather than
 * throwing.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStoreReceiptItem
    {
        /// <summary>
        /// Program code passed to every access check here; changing it changes which permission set
        /// governs reads, deletes and saves.
        /// </summary>
        static string AccessProgramCode = "STOCK-RECEIVE";
        /// <summary>
        /// Lists the active items of one receipt as a JSON array, projecting each view row into a
        /// new view object with only the listed fields, so unlisted properties serialize as their
        /// defaults; no access check is made, and an unknown receipt id yields an empty array.
        /// </summary>
        public static string GetAllReceiptItemDataJSON(string receipt_id)
        {

            var db = new LINQ_INVDataContext();
            var data = db.INV_StoreReceiptItemViews.Where(c => c.Active == true
                                                           && c.ReceiptID == receipt_id)
                .Select(c => new LINQs.INV_StoreReceiptItemView
                {
                    ReceiptItemID = c.ReceiptItemID,
                    ItemName = c.ItemName,
                    ItemID = c.ItemID,
                    ReceiptID = c.ReceiptID,
                    GenericID = c.GenericID,
                    GenericName = c.GenericName,
                    itemGroupType = c.itemGroupType,
                    UomLabel = c.UomLabel,
                    DefaultUnitQty = c.DefaultUnitQty,
                    TotalReceiptQty = c.TotalReceiptQty,
                    RefQty = c.RefQty,
                    ReceiptQty = c.ReceiptQty,
                    CreatedByCode = c.CreatedByCode,
                    LocationID = c.LocationID,
                    Remark = c.Remark,
                    ItemNo = c.ItemNo,

                }).ToList();

            var srlz = new JavaScriptSerializer();
            string jsonData = srlz.Serialize(data);
            return jsonData;
        }

        /// <summary>
        /// Returns the active view row for the id, or null both when read access is denied and when
        /// no active row matches.
        /// </summary>
        public static LINQs.INV_StoreReceiptItemView GetReceiptItem(string item_id, string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return null;
            var db = new LINQ_INVDataContext();
            return db.INV_StoreReceiptItemViews.Where(c => c.ReceiptItemID == item_id && c.Active == true).FirstOrDefault();

        }


        /// <summary>
        /// Soft-deletes one item by clearing Active and stamping modifier, time and a fresh
        /// LastAction GUID; the row itself stays in the table.
        /// </summary>
        public static string DeleteReceiptItem(string receipt_item_id, string user_id, string RequestID)
        {

            var db = new LINQ_INVDataContext();

            try
            {
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                    return "Error : You don't have permission to delete this record";


                var receipt_item = new LINQs.INV_StoreReceiptItem();
                receipt_item = db.INV_StoreReceiptItems
                  .Where(c => c.ReceiptItemID == receipt_item_id
                   && c.Active == true)
                    .FirstOrDefault();

                // Also reached for an item that was already deleted, since only active rows match.
                if (receipt_item == null)
                {
                    return "Error~We can't find";
                }

                receipt_item.Active = false;
                receipt_item.ModifiedOn = DateTime.Now;
                receipt_item.ModifiedBy = user_id;
                receipt_item.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt every pending change before
                // throwing a conflict exception, which the catch turns into an Error~ message.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message; ;


            }

        }

        /// <summary>
        /// Inserts when receipt_item_id is null or empty and otherwise updates the existing row,
        /// then copies every field from the string arguments and returns Success~ followed by the
        /// item id.
        /// </summary>
        public static string SaveReceiptItem(
                                                string receipt_item_id,
                                                string user_id,
                                                string receipt_id,
                                                string generic_id,
                                                string item_id,
                                                string unit_id,
                                                string ref_qty,
                                                string receipt_qty,
                                                string unit_qty,
                                                string total_qty,
                                                string location_id,
                                                string remark,
                                                string RequestID)
        {


            try
            {
                var db = new LINQ_INVDataContext();
                var receipt_item = new LINQs.INV_StoreReceiptItem();
                var olddata = new LINQs.INV_StoreReceiptItem();

                if (receipt_item_id == "" || receipt_item_id == null)
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        return " Error : You don't have permission to create record";

                    receipt_item = new LINQs.INV_StoreReceiptItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ReceiptItemID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString(),

                    };
                    db.INV_StoreReceiptItems.InsertOnSubmit(receipt_item);
                    receipt_item_id = receipt_item.ReceiptItemID;
                }
                else
                {
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                        return " Error : You don't have permission to update this record";

                    // This lookup does not filter on Active, so a soft-deleted item can still be
                    // edited here.
                    receipt_item = db.INV_StoreReceiptItems
                        .Where(c => c.ReceiptItemID == receipt_item_id).FirstOrDefault();

                    if (receipt_item == null)
                        throw new Exception("System cannot find the record");

                }


                // Each quantity falls back to zero when its text fails to parse, and parsing uses
                // the current culture: "12.5" gives 12.5 where the dot is the decimal separator,
                // while "abc" or null gives 0.
                decimal ref_qty_dec = 0;
                decimal.TryParse(ref_qty, out ref_qty_dec);



                decimal receipt_qty_dec = 0;
                decimal.TryParse(receipt_qty, out receipt_qty_dec);

                decimal unit_qty_dec = 0;
                decimal.TryParse(unit_qty, out unit_qty_dec);


                decimal total_qty_dec = 0;
                decimal.TryParse(total_qty, out total_qty_dec);

                var cul = new System.Globalization.CultureInfo("en-US");
                receipt_item.ModifiedBy = user_id;
                receipt_item.ModifiedOn = DateTime.Now;
                receipt_item.LastAction = Guid.NewGuid().ToString();
                receipt_item.ItemID = item_id;
                receipt_item.ReceiptID = receipt_id;
                receipt_item.RefQty = ref_qty_dec;
                receipt_item.UnitID = unit_id;
                receipt_item.ReceiptQty = receipt_qty_dec;
                receipt_item.DefaultUnitQty = unit_qty_dec;
                receipt_item.TotalReceiptQty = total_qty_dec;
                receipt_item.LocationID = location_id;
                receipt_item.GenericID = generic_id;
                // The literal text "undefined" is stored as a single space; any other value,
                // including null, is stored as given.
                receipt_item.Remark = remark == "undefined" ? " " : remark;




                // Only updated entities appear in Updates, so a newly inserted item is never
                // logged; for an existing item the modified members are handed to the system log
                // here, before SubmitChanges, while the original values are still tracked.
                var changeset = db.GetChangeSet();
                var data = changeset.Updates.OfType<LINQs.INV_StoreReceiptItem>().FirstOrDefault();
                if (data != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.INV_StoreReceiptItems.GetModifiedMembers(data).ToList(), receipt_item_id, user_id))
                    {
                    }
                }

                // Uses the default conflict mode, which stops at the first conflict; any
                // exception, including the not-found one above, comes back as an Error~ message.
                db.SubmitChanges();

                return "Success~" + receipt_item.ReceiptItemID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
