/*
 * Returns, as a JSON array string, the active brand items linked to one item that have stock on
 * hand at a given location. A read-access check runs first, and the caller gets an error message
 * string instead of JSON when it fails. Otherwise the item's number is looked up, and the linked
 * brand items are gathered. Each one's current stock balance is read from the inventory context,
 * and only items whose balance is above zero are copied into the output.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        
        /// <summary>
        /// The result is either the serialized array or the error text, so callers must tell the
        /// two apart by content.
        /// </summary>
        public static string GetAllItemDataJSONandBalance(string RequestID,string locationID, string item_id)
        {
            string res;
            // Access is checked against the class's AccessProgramCode with the "read" right before
            // any database context is created.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                res = "Error : You don't have permission to view this record.";
            }
            else
            {
                {
                    LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                    LINQ_INVDataContext db_inv = new LINQ_INVDataContext();
                    var Item_record = "";
                    // Takes the ItemNo of the active item with this ID, so that other items
                    // sharing that number can match below.
                    Item_record = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemID == item_id).Select(c => c.ItemNo).FirstOrDefault();
                    // Matches active items whose ItemType contains "Brand" and that have this
                    // item's ID, have it as their primary item, or share its ItemNo.
                    var records = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType.Contains("Brand") && (c.ItemID == item_id || c.PrimaryItemID == item_id || c.ItemNo == Item_record)).ToList();
                    dynamic a = new Newtonsoft.Json.Linq.JArray();
                    foreach (var rec in records)
                    {
                        dynamic row = new Newtonsoft.Json.Linq.JObject();
                        decimal _stock = 0;
                        // The balance is taken as of the current time for this item and location,
                        // and only its first row is read.
                        var getStockBalanceDb = db_inv.INV_Stock_BalanceCheck(DateTime.Now, rec.ItemID, locationID).FirstOrDefault();
                        if (getStockBalanceDb != null)
                        {
                            _stock = getStockBalanceDb.Opening;
                        }
                        // Items with no balance row keep a stock of 0 and are left out, as are
                        // items with zero or negative balances.
                        if (_stock > 0)
                        {
                            row.ItemID = rec.ItemID;
                            row.ItemNo = rec.ItemNo;
                            row.ItemName = rec.ItemName;
                            row.ItemGroupID = rec.ItemGroupID;
                            row.ItemType = rec.ItemType;
                            row.GenericID = rec.GenericID;
                            row.GenericName = rec.GenericName;
                            row.ItemGroupName = rec.ItemGroupName;
                            row.Status = rec.Status;
                            row.InventUOMID = rec.InventUOMID;
                            row.UomLabel = rec.UomLabel;
                            row.itemGroupType = rec.itemGroupType;
                            row.AlertNote = rec.AlertNote;
                            row.DefaultItemPrice = rec.DefaultItemPrice;
                            row.WarningLevelQuantity = rec.WarningLevelQuantity;
                            row.Remark = rec.Remark;
                            row.ShortCode = rec.ShortCode;
                            row.ShowSeq = rec.ShowSeq;
                            row.IsStockCheck = rec.IsStockCheck;
                            // For example, name "Paracetamol" and number "P01" give "Paracetamol (
                            // P01 )".
                            row.ItemNameAndItemNo = rec.ItemName + " ( " + rec.ItemNo + " )";
                            row.CountryID = rec.CountryID;
                            row.CountryName = rec.CountryName;
                            row.IsStockCheck = rec.IsStockCheck;
                            row.IsNotUsedDosage = rec.IsNotUsedDosage;
                            row.IsNeedExpire = rec.IsNeedExpire;
                            row.IsNotUsedDosage = rec.IsNotUsedDosage;
                            row.ItemType = rec.ItemType;
                            row.Stock = _stock;
                            row.CreatedByCode = rec.CreatedByCode;
                            a.Add(row);
                        }
                    }
                    // When no item passes the stock filter, this gives an empty array.
                    res = a.ToString();
                }
            }           
            return res;
        }

    }
}
