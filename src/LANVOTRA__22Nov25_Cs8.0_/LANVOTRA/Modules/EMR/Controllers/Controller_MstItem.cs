/*
 * Serves item master data for an EMR module through LINQ to SQL data contexts, with every method
 * returning a string rather than throwing to its caller. Two read methods project active rows of
 * EMR_ItemVIews into JSON for autocomplete lists. DeleteItem deactivates an item, removes its UOM,
 * price, barcode and UOM conversion rows, and deactivates its station rows in a second context.
 * SaveItem creates or updates an item, gives a clashing name a numbered suffix, and adds a default
 * "Time" unit and price for service items. Results read "Success~..." or "Error~...", and a denied
 * access check returns null or a message.
 */
using System;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {

        /// <summary>
        /// Returns null when read access is denied; otherwise a JSON array of active items, "[]"
        /// when none match. Only the listed fields are copied into fresh EMR_ItemVIew objects, so
        /// every other property is serialized at its default value.
        /// </summary>
        public static string GetAllItemJSON_forAutoComplete(string RequestID)
        {
            // Check Access Right
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

            var db = new LINQ_MasterDataContext();

            var result = (from c in db.EMR_ItemVIews
                          where c.Active == true
                          select new EMR_ItemVIew
                          {
                              ItemID = c.ItemID,
                              ItemName = c.ItemName,
                              GenericID = c.GenericID,
                              GenericName = c.GenericName,
                              UOMCombineLabels = c.UOMCombineLabels,
                              UOMCombineIDs = c.UOMCombineIDs
                          }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonString = serializer.Serialize(result);
            return jsonString;
        }

        /// <summary>
        /// Like the method above, but it leaves out rows that have a PrimaryItemID. It also copies
        /// the IsStockCheck and IsNotUsedDosage flags for the client.
        /// </summary>
        public static string GetAllItemJSONIn_forAutoComplete(string RequestID)
        {
            // Check Access Right
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return null;

            var db = new LINQ_MasterDataContext();

            var result = (from c in db.EMR_ItemVIews
                          where c.Active == true
                          && c.PrimaryItemID == null
                          select new EMR_ItemVIew
                          {
                              ItemID = c.ItemID,
                              ItemName = c.ItemName,
                              GenericID = c.GenericID,
                              GenericName = c.GenericName,
                              UOMCombineLabels = c.UOMCombineLabels,
                              UOMCombineIDs = c.UOMCombineIDs,
                              IsStockCheck=c.IsStockCheck,
                              IsNotUsedDosage = c.IsNotUsedDosage
                          }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string jsonString = serializer.Serialize(result);
            return jsonString;
        }

        /// <summary>
        /// Soft-deletes the item by clearing Active, and hard-deletes its active child rows. The
        /// permission check uses the "SPECIAL-PERMISSION" program code with "delete" rather than
        /// AccessProgramCode.
        /// </summary>
        public static string DeleteItem(string item_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();

            try
            {
                // Check Access Right
                if (!Controller_User_Access.CheckProgramAccess("SPECIAL-PERMISSION", RequestID, "delete")) return "Error : You don't have permission to delete this record";

                var item = new EMR_Item();
                // Only an active item counts here, so deleting an item that is already inactive
                // returns "Error~We can't find".
                item = db.EMR_Items.Where(c => c.ItemID == item_id && c.Active == true).FirstOrDefault();

                // Station rows live in the EMR context, not the master one, so they are loaded
                // through db2 and saved by their own SubmitChanges.
                var item_clinics = db2.EMR_StationItems.Where(d => d.ItemID == item_id && d.Active == true).ToList();

                if (item == null)
                {
                    return "Error~We can't find";
                }

                item.Active = false;
                item.ModifiedOn = DateTime.Now;
                item.ModifiedBy = user_id;
                item.LastAction = Guid.NewGuid().ToString();

                //item uom
                var item_uom = db.EMR_ItemUOMs.Where(c => c.ItemID == item_id && c.Active == true).ToList();
                // ToList gives an empty list, not null, when nothing matches, and
                // DeleteAllOnSubmit then queues no deletes.
                if (item_uom != null) db.EMR_ItemUOMs.DeleteAllOnSubmit(item_uom);

                //item price
                var item_price = db.EMR_ItemPrices.Where(c => c.ItemID == item_id && c.Active == true).ToList();
                if (item_price != null) db.EMR_ItemPrices.DeleteAllOnSubmit(item_price);

                //barcode
                var item_barcode = db.EMR_ItemBarcodes.Where(c => c.ItemID == item_id && c.Active == true).ToList();
                if (item_barcode != null) db.EMR_ItemBarcodes.DeleteAllOnSubmit(item_barcode);

                //multiplier
                var item_multiplier = db.EMR_ItemUOMConversions.Where(c => c.ItemID == item_id && c.Active == true).ToList();
                if (item_multiplier != null) db.EMR_ItemUOMConversions.DeleteAllOnSubmit(item_multiplier);

                // ContinueOnConflict tries every queued change before raising conflicts together.
                // The two contexts commit one after the other, so the master changes are already
                // saved when the station rows are submitted.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                //clinic
                foreach (var item_c in item_clinics)
                {
                    // Station rows are only marked inactive with fresh audit fields; they are not
                    // deleted.
                    item_c.Active = false;
                    item_c.ModifiedOn = DateTime.Now;
                    item_c.ModifiedBy = user_id;
                    item_c.LastAction = Guid.NewGuid().ToString();
                }

                db2.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                // Access failures return "Error : ..." with a space, while exceptions use the
                // "Error~" prefix with a tilde.
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// A null or empty item_id means create, anything else means update. On success it returns
        /// "Success~" followed by the item's ID, which is a new GUID when the item was created.
        /// </summary>
        public static string SaveItem(string item_id, string user_id, string item_name,
                                          string item_code, string item_group_id,
                                          string generic_id, string status, string clinic_id,
                                          string uon_id, string price, string note, string remark, string shortcode,
                                          string seq, string warning_qty, string country_id,string RequestID, string isStockCheck, string isNeedExpire, string item_type, string isnotUsedDosage,string clinic_type,string clinic_typename)
        {
            // Used only as the ShowSeq of the default service unit, so that unit is always shown
            // first.
            int i = 1;
            try
            {
                var db = new LINQ_MasterDataContext();

                EMR_Item item = new EMR_Item();

                EMR_Item item_check_duplicate_name = new EMR_Item();

                #region NEW item

                if (item_id == "" || item_id == null)
                {
                    // Check Access Right
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) return " Error : You don't have permission to create record";

                    // The ID and LastAction are new GUIDs, and ItemNo comes from the "Item_EMR"
                    // running-number counter.
                    item = new EMR_Item
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                        ItemNo = Controller_RunningNo.GetNewRunningCode("Item_EMR", user_id)
                    };

                    db.EMR_Items.InsertOnSubmit(item);
                    // item_id is set to the new GUID so the later update log refers to the created
                    // item.
                    item_id = item.ItemID;

                    item_check_duplicate_name = db.EMR_Items.Where(c => c.ItemID == item_id && c.Active == true).FirstOrDefault();
                }
                else
                {
                    // Check Access Right
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) return " Error : You don't have permission to update this record";

                    // An update loads the item even if it is inactive; only a missing ID throws,
                    // and the catch turns that into "Error~System cannot find the record".
                    item = db.EMR_Items.Where(c => c.ItemID == item_id).FirstOrDefault();
                    if (item == null)
                        throw new Exception("System cannot find the record");

                    // A name counts as a clash when another active item has the same name and the
                    // same generic.
                    item_check_duplicate_name = db.EMR_Items.Where(c => c.ItemName == item_name
                                                       && c.GenericID == generic_id
                                                       && c.ItemID != item_id
                                                       && c.Active == true).FirstOrDefault();
                }
                #endregion

                #region Duplicate name
                // The loop checks the name alone against every active item, the item being saved
                // included. Example: "Amox" and "Amox(1)" both exist, so the first pass gives
                // "Amox(1)" and the second gives "Amox(2)", which is free and is used.
                if (item_check_duplicate_name != null)
                {
                    var Dcount = 1;
                    string resultCustName = item_name;

                    string CustomerName = item_name;

                    string hasError = "true";
                    while (hasError == "true")
                    {
                        item_check_duplicate_name = db.EMR_Items.Where(c => c.ItemName == resultCustName && c.Active == true).FirstOrDefault();
                        if (item_check_duplicate_name != null)
                        {
                            resultCustName = string.Format("{0}({1})", CustomerName, Dcount++);
                            hasError = "true";
                        }
                        else
                        {
                            hasError = "false";
                        }
                    }

                    item_name = resultCustName;
                }
                #endregion


                // Price or warning text that does not parse leaves 0.
                decimal price_temp = 0;
                decimal.TryParse(price, out price_temp);

                int warning_temp = 0;
                int.TryParse(warning_qty, out warning_temp);

                item.ModifiedBy = user_id;
                item.ModifiedOn = DateTime.Now;
                item.LastAction = Guid.NewGuid().ToString();

                // "%27" becomes an apostrophe in the name and the remark, but in the alert note it
                // is removed.
                item.ItemName = item_name.Replace("%27", "'");
                item.ItemCode = item_code;
                item.AlertNote = string.IsNullOrEmpty(note) ? "" : note.Replace("%27", "");
                item.ItemGroupID = string.IsNullOrEmpty(item_group_id) ? "" : item_group_id;
                item.GenericID = string.IsNullOrEmpty(generic_id) ? "" : generic_id;
                item.Status = string.IsNullOrEmpty(status) ? "" : status;
                item.InventUOMID = string.IsNullOrEmpty(uon_id) ? "" : uon_id;
                item.DefaultItemPrice = price_temp;
                item.Remark = remark.Replace("%27", "'");
                item.ShortCode = string.IsNullOrEmpty(shortcode) ? "" : shortcode;
                item.ShowSeq = string.IsNullOrEmpty(seq) ? "" : seq;
                item.WarningLevelQuantity = warning_temp;
                item.CountryID = country_id;

                item.ItemType = item_type;

                item.ClinicTypeID = clinic_type;
                item.ClinicTypeName = clinic_typename;

              item.ClinicID = clinic_id;
                // Each flag is true only for "true" in any letter case; any other text is false.
                item.IsStockCheck = (isStockCheck.ToLower() == "true" ? true : false);
                item.IsNeedExpire = (isNeedExpire.ToLower() =="true" ? true : false);
                item.IsNotUsedDosage = (isnotUsedDosage.ToLower() == "true" ? true : false);

                /////////////////default time for service only
                if(item_type == "Service")
                {
                    // Each save whose item_type is "Service", create or update, queues a new
                    // "Time" unit and a new price row for the item.
                    var item_uom = new EMR_ItemUOM();

                    item_uom = new EMR_ItemUOM
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemUOMID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.EMR_ItemUOMs.InsertOnSubmit(item_uom);

                    item_uom.ModifiedBy = user_id;
                    item_uom.ModifiedOn = DateTime.Now;
                    item_uom.LastAction = Guid.NewGuid().ToString();

                    // item.ItemID is set on both paths by this point, so the unit and the price
                    // always link to the saved item.
                    item_uom.ItemID = item.ItemID;
                    item_uom.UomLabel = "Time";
                    item_uom.ShowSeq = i;
                    item_uom.Status = "Active";
                    var item_price = new EMR_ItemPrice();

                    item_price = new EMR_ItemPrice
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemPriceID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.EMR_ItemPrices.InsertOnSubmit(item_price);

                    item_price.ModifiedBy = user_id;
                    item_price.ModifiedOn = DateTime.Now;
                    item_price.LastAction = Guid.NewGuid().ToString();

                    item_price.ItemID = item.ItemID;
                    // The price row points at the new unit through its ItemUOMID, and its amount
                    // copies DefaultItemPrice.
                    item_price.UnitID = item_uom.ItemUOMID;
                    item_price.Price = item.DefaultItemPrice;
                }

                // Updates holds only changed existing entities, so a newly inserted item gives
                // null here and is not logged. On update, the changed members are passed to the
                // log, and its return value is not used.
                var ch_item = db.GetChangeSet().Updates.OfType<EMR_Item>().FirstOrDefault();
                if (ch_item != null)
                {
                    var modifiedMember = db.EMR_Items.GetModifiedMembers(ch_item).ToList();
                    if (Controller_SystemLog.WirteUpdateLog(modifiedMember, item_id, user_id))
                    {

                    }
                }

                // One SubmitChanges commits the item, unit and price together, using the default
                // conflict mode.
                db.SubmitChanges();

                return "Success~" + item.ItemID;
            }
            catch (Exception Ex)
            {
                return "Error~" + Ex.Message;
            }
        }
    }
}
