/*
 * Manages item unit records, each tied to an item by ItemID and holding a code, description,
 * quantity, price, default flag and remark. It follows the same pattern as the brand controller: a
 * fresh data context per call, an access check on the shared program code, soft delete through
 * Active, and "Success~"/"Error~" result strings. It differs in three places. Delete treats a
 * concurrency conflict as success, save parses its quantity, price and default flag from strings,
 * and the JSON listing can be narrowed to one item.
 */
using BRARETRO.Modules.Master.LINQS;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstItemUnit
    {
        private static string AccessProgramCode = "MASTER";

        public static System.Collections.Generic.List<BRARETRO.Modules.Master.LINQS.Mst_ItemUnitView> GetAllItemUnit(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Sorted by unit code descending across all items.
            return db.Mst_ItemUnitViews.Where(c => c.Active == true).OrderByDescending(c => c.UnitCode).ToList();
        }

        public static BRARETRO.Modules.Master.LINQS.Mst_ItemUnitView GetItemUnit(string unit_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Yields null when no active unit has this ID.
            return db.Mst_ItemUnitViews.Where(c => c.ItemUnitID == unit_id && c.Active == true).FirstOrDefault();
        }

        public static string DeleteItemUnit(string unit_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            try
            {
                // The handler below catches only ChangeConflictException, so a denial here
                // propagates to the caller as an exception.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                BRARETRO.Modules.Master.LINQS.Mst_ItemUnit tb = new LINQS.Mst_ItemUnit();
                tb = db.Mst_ItemUnits.Where(c => c.ItemUnitID == unit_id && c.Active == true).FirstOrDefault();

                if (tb == null) return "Error~We can't find";

                // Soft delete: the row remains and only leaves the Active-filtered reads and
                // searches.
                tb.Active = false;
                tb.ModifiedOn = System.DateTime.Now;
                tb.ModifiedBy = user_id;
                tb.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict attempts all updates and then throws ChangeConflictException
                // if any conflicted.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (ChangeConflictException)
            {
                // A conflict is reported as success, as if the unit were already removed.
                return "Success~";
            }
        }

        public static string SaveItemUnit(string unit_id, string user_id, string item_id, string unit_code, string unit_des, string unit_qty, string unit_price, string is_default_unit, string remark, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                BRARETRO.Modules.Master.LINQS.Mst_ItemUnit tb = new BRARETRO.Modules.Master.LINQS.Mst_ItemUnit();

                // An empty or null ID means create; any other value updates that unit.
                if (unit_id == "" || unit_id == null)
                {
                    // Code uniqueness is checked against all active units, whatever item they
                    // belong to.
                    tb = db.Mst_ItemUnits.Where(c => c.UnitCode == unit_code && c.Active == true && (unit_id == "" || (unit_id != "" && c.ItemUnitID != unit_id))).FirstOrDefault();

                    if (tb == null)
                    {
                        // Create access is checked only after the duplicate lookup, so a duplicate
                        // code returns its error first.
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                        tb = new LINQS.Mst_ItemUnit() { CreatedBy = user_id, CreatedOn = System.DateTime.Now, Active = true, ItemUnitID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        db.Mst_ItemUnits.InsertOnSubmit(tb);
                        unit_id = tb.ItemUnitID;
                    }
                    else
                    {
                        if (tb.UnitCode == unit_code)
                            return "Error~Duplicate Unit Code";
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // Matched by ID only, without the Active filter.
                    tb = db.Mst_ItemUnits.Where(c => c.ItemUnitID == unit_id).FirstOrDefault();

                    if (tb == null) throw new Exception("System cannot find the record");
                }

                // tb is now the new or the loaded row, and both paths set these fields.
                tb.ModifiedBy = user_id;
                tb.ModifiedOn = System.DateTime.Now;
                tb.LastAction = Guid.NewGuid().ToString();

                tb.ItemID = item_id;
                tb.UnitCode = unit_code;
                tb.UnitDescription = unit_des;
                tb.Remark = remark;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and gives false
                // for null. Any other text throws FormatException, which the handler returns as
                // "Error~" plus its message.
                tb.DefaultUnit = Convert.ToBoolean(is_default_unit);

                decimal qty = 0;
                // A failed parse leaves 0, so "abc" saves a quantity of 0. Parsing uses the
                // current culture's number format.
                decimal.TryParse(unit_qty, out qty);
                tb.UnitQty = qty;

                decimal price = 0;
                // Same fallback as the quantity: text that cannot be parsed saves a price of 0.
                decimal.TryParse(unit_price, out price);
                tb.Price = price;

                db.SubmitChanges();

                // Returns "Success~" followed by the new or existing unit ID.
                return "Success~" + tb.ItemUnitID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllItemUnitJSON(string RequestID, string item_id)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // An empty item_id lists active units of all items; otherwise only that item's units
            // are listed.
            var tb = db.Mst_ItemUnitViews.Where(c => c.Active == true && (item_id == "" || (item_id != "" && item_id == c.ItemID)))
                    .OrderByDescending(c => c.UnitCode).Select(c => new
                    Mst_ItemUnitView
                    {
                        ItemUnitID = c.ItemUnitID,
                        ItemName = c.ItemName,
                        UnitCode = c.UnitCode,
                        UnitDescription = c.UnitDescription,
                        UnitQty = c.UnitQty,
                        Price = c.Price,
                        DefaultUnit = c.DefaultUnit,
                        Remark = c.Remark,
                    }
            ).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer serializer =
            new System.Web.Script.Serialization.JavaScriptSerializer();
            // The projection above fills eight fields, so the JSON array carries those values and
            // leaves other view properties at their defaults.
            string json = serializer.Serialize(tb);

            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // The search runs on the view because it is where ItemName is available. It matches a
            // substring of the unit code or item name.
            var tb = db.Mst_ItemUnitViews.Where(c => (c.UnitCode.Contains(search_text) || c.ItemName.Contains(search_text)) && c.Active == true).Select(c => c.ItemUnitID).ToList();

            // One match gives "1~" plus its ID. Otherwise the result is "0~Found N record(s).",
            // for example "0~Found 0 record(s)." when nothing matches.
            if (tb.Count == 1)
            {
                return "1~" + tb[0];
            }
            else
            {
                return "0~" + string.Format("Found {0} record(s).", tb.Count.ToString("N0"));
            }
        }
    }
}
