/*
 * Manages the line items of a stock location move: soft-deleting, creating or updating them, and
 * reading them one at a time or as a JSON list for one move. Each public method checks the
 * caller's rights for the STOCK-MOVE program code through CheckProgramAccess with an action word,
 * and opens its own LINQ_INVDataContext, so no data context is shared between calls. The write
 * methods report their outcome as strings beginning with "Success~" or "Error" and do not throw.
 * Deleting only clears the Active flag, and both readers filter on Active == true.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVLocationMoveItem
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "STOCK-MOVE";
        /// <summary>
        /// Soft-deletes one active item: the row stays in the table with Active false and fresh
        /// modifier stamps. A second call with the same id finds no active row and returns the
        /// not-found error.
        /// </summary>
        public static string DeleteLocationMoveItem(string stockMove_item_id, string user_id, string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();

            try
            {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {//Check access
                    return "Error : You don't have permission to delete this record";
                }
                INV_LocationMoveItem ld = new INV_LocationMoveItem();
                // Only active rows match, so an item that was already deleted counts as missing.
                ld = db.INV_LocationMoveItems.Where(c => c.LocationMoveItemID == stockMove_item_id && c.Active == true).FirstOrDefault();

                if (ld == null)
                {
                    return "Error~We can't find";
                }

                ld.Active = false;
                ld.ModifiedOn = DateTime.Now;
                ld.ModifiedBy = user_id;
                // LastAction gets a new GUID on every change, in both delete and save.
                ld.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges();

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// An empty or null id means create; any other id means edit. Both paths then need "update"
        /// permission, so creating a row needs both create and update rights. The method returns
        /// "Success~" followed by the item id.
        /// </summary>
        public static string SaveLocationMoveItem(string stockMove_item_id, string user_id, string locationMove_id, string generic_id, string item_id,
    string move_qty, string unit, string unit_qty, string total_qty, string remark, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();

                INV_LocationMoveItem e = new INV_LocationMoveItem();
                INV_LocationMoveItem g = new INV_LocationMoveItem();

                if (stockMove_item_id == "" || stockMove_item_id == null)
                {
                    // This check runs before the create permission check. A match makes the call
                    // throw, and the catch turns that into "Error~Record have been duplicated."
                    var checkDup = db.INV_LocationMoveItems.Where(c => c.ItemID == item_id && c.LocationMoveID == locationMove_id && c.Active == true).FirstOrDefault();
                    if (checkDup != null)
                    {
                        throw new Exception("Record have been duplicated.");
                    }

                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        return " Error : You don't have permission to create record";
                    }

                    e = new INV_LocationMoveItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        LocationMoveItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.INV_LocationMoveItems.InsertOnSubmit(e);

                    // Reassigned so that later steps and the return value use the generated id.
                    stockMove_item_id = e.LocationMoveItemID;
                }
                else
                {
                    // This lookup ignores Active, so an edit can reach a soft-deleted row.
                    e = db.INV_LocationMoveItems.Where(c => c.LocationMoveItemID == stockMove_item_id).FirstOrDefault();

                    if (e == null)
                        throw new Exception("System cannot find the record");

                    
                }

                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                {
                    return " Error : You don't have permission to update this record";
                }

                decimal move_qty_num = 0;
                // TryParse uses the current culture and leaves 0 when parsing fails, so text such
                // as "abc" or "" is stored as 0 and does not raise an error.
                decimal.TryParse(move_qty, out move_qty_num);

                decimal unit_qty_num = 0;
                decimal.TryParse(unit_qty, out unit_qty_num);

                decimal total_qty_num = 0;
                decimal.TryParse(total_qty, out total_qty_num);

                decimal receive_total_qty_num = 0;

                System.Globalization.CultureInfo cultures = new System.Globalization.CultureInfo("en-US");

                e.UnitID = unit;
                e.ModifiedBy = user_id;
                e.ModifiedOn = DateTime.Now;
                e.LastAction = Guid.NewGuid().ToString();
                e.ItemID = item_id;
                e.LocationMoveID = locationMove_id;
                e.GenericID = generic_id;
                e.MoveQuantity = move_qty_num;
                e.DefaultUnitQty = unit_qty_num;
                e.TotalMoveQty = total_qty_num;
                // The literal text "undefined" is stored as a single space.
                e.Remark = remark == "undefined" ? " " : remark;

                // Updates lists only rows the context tracks as modified, so a newly inserted item
                // is not logged here. On an edit, the changed members of the first modified item
                // are sent to the update log.
                var logMsg = db.GetChangeSet().Updates.OfType<INV_LocationMoveItem>().FirstOrDefault();
                if (logMsg != null)
                {
                    // The save goes ahead whether the log write succeeds or not.
                    if (Controller_SystemLog.WirteUpdateLog(db.INV_LocationMoveItems.GetModifiedMembers(logMsg).ToList(), stockMove_item_id, user_id) == false)
                    {
                    }
                }

                // Runs the queued insert or the update. A database failure is caught below and
                // returned as "Error~" plus its message.
                db.SubmitChanges();

                return "Success~" + e.LocationMoveItemID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }



        /// <summary>
        /// Unlike the other methods, this one throws when permission is missing. It returns null
        /// when no active item has that id.
        /// </summary>
        public static INV_LocationMoveItemView GetItem(string item_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception(" Error : You don't have permission to view this record");

            LINQ_INVDataContext db = new LINQ_INVDataContext();

            return db.INV_LocationMoveItemViews.Where(c => c.LocationMoveItemID == item_id && c.Active == true).FirstOrDefault();
        }

        public static string GetAllLocationMoveItemDataJSON(string locationMove_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                return " Error : You don't have permission to view this record";

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            // Builds new view objects that copy only the listed columns, so the JSON holds just
            // these fields and the rest keep their defaults. When nothing matches, the serializer
            // returns an empty JSON array.
            List<INV_LocationMoveItemView> items = db.INV_LocationMoveItemViews.Where(c => c.LocationMoveID == locationMove_id && c.Active == true).Select(
                   exsp => new INV_LocationMoveItemView()
                   {
                       UnitID = exsp.UnitID,
                       LocationMoveItemID = exsp.LocationMoveItemID,

                       ItemName = exsp.ItemName,
                       ItemID = exsp.ItemID,
                       GenericID = exsp.GenericID,
                       GenericName = exsp.GenericName,
                       LocationMoveID = exsp.LocationMoveID,
                       ItemNo = exsp.ItemNo,
                       MoveQuantity = exsp.MoveQuantity,
                       DefaultUnitQty = exsp.DefaultUnitQty,
                       CreatedByCode = exsp.CreatedByCode,
                       TotalMoveQty = exsp.TotalMoveQty,
                       Remark = exsp.Remark,
                       CreatedOn = exsp.CreatedOn,
                       UomLabel = exsp.UomLabel,
                   }
               ).ToList();
            string strjson = new JavaScriptSerializer().Serialize(items);

            return strjson;
        }

    }
}
