/*
 * Saves stock-in line items and runs several bulk imports. The single-record methods read,
 * soft-delete and save INV_StockInItem rows through LINQ to SQL. All of them except the JSON
 * listing first run a permission check on the shared STOCK-IN program code, and they report
 * results as strings such as "Success~..." or "Error~...". Each import method takes one string in
 * which rows are split on '^' and cells on '~'. For each row it finds or creates the related
 * master, EMR, inventory or billing records across separate data contexts, and calls SubmitChanges
 * on each context as it goes. Because each context commits on its own, a failure partway through
 * returns an error string but leaves the rows already submitted in place.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    /// <summary>
    /// All members are static, and each method creates its own data contexts, so calls share no
    /// state apart from AccessProgramCode.
    /// </summary>
    public class Controller_INVStockInItem
    {
        /// <summary>
        /// Program code passed to every CheckProgramAccess call in this class, paired with the
        /// action 'read', 'create', 'update' or 'delete'.
        /// </summary>
        static string AccessProgramCode = "STOCK-IN";
        /// <summary>
        /// Returns the active items of one stock-in as a JSON array string; this method makes no
        /// access check before querying.
        /// </summary>
        public static string GetAllStockInItemDataJSON(string stockIn_id)
        {
            LINQ_INVDataContext dbc = new LINQ_INVDataContext();
            // Keeps only active rows of the given stock-in and copies a fixed set of view columns
            // into new view objects; view columns not listed keep their default values in the
            // output.
            var data = dbc.INV_StockInItemViews
                .Where(c => c.Active == true && c.StockInID == stockIn_id)
                .Select(c => new INV_StockInItemView
                {
                    UnitID = c.UnitID,
                    StockInItemID = c.StockInItemID,
                    ItemName = c.ItemName,
                    GenericID = c.GenericID,
                    GenericName = c.GenericName,
                    ItemID = c.ItemID,
                    StockInID = c.StockInID,
                    ItemNo = c.ItemNo,
                    InQty = c.InQty,
                    DefaultUnitQty = c.DefaultUnitQty,
                    CreatedByCode = c.CreatedByCode,
                    TotalInQty = c.TotalInQty,
                    Remark = c.Remark,
                    UomLabel = c.UomLabel,
                    Price = c.Price,
                    CurrencyExchangeName = c.CurrencyExchangeName,
                    CurrencyExchangeCode = c.CurrencyExchangeCode,
                    SupplierName = c.SupplierName,
                    CountryName = c.CountryName,
                    TotalCost = c.TotalCost
                });
            // ToList runs the query before serialization, and JavaScriptSerializer writes the list
            // as a JSON array, so a stock-in id with no active items yields "[]".
            var result = new JavaScriptSerializer().Serialize(data.ToList());
            return result;
        }
        /// <summary>
        /// Returns null both when the 'read' check fails and when no active item has this id, so
        /// the result alone doesn't tell the two cases apart.
        /// </summary>
        public static INV_StockInItemView GetStockInItem(string item_id, string RequestID)
        {
            bool Accessble = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(BRARETRO.Modules.EMR.Controllers.Controller_INVStockInItem.AccessProgramCode, RequestID, "read");
            if (Accessble == false) { return null; }
            LINQ_INVDataContext dbc = new LINQ_INVDataContext();
            // Because of the Active filter, a soft-deleted item is treated as not found.
            var the_record = dbc.INV_StockInItemViews.Where(c => c.StockInItemID == item_id && c.Active == true).FirstOrDefault();

            return the_record;
        }
        /// <summary>
        /// Soft-deletes one item by clearing Active and stamping the modification fields, so the
        /// row stays in the table; the result is "Success~" or a string starting with "Error".
        /// </summary>
        public static string DeleteStockInItem(string stockIn_item_id, string user_id, string RequestID)
        {
            LINQ_INVDataContext dbc = new LINQ_INVDataContext();
            string result;
            try
            {
                // The permission check sits inside the try, so an exception thrown by the check is
                // also returned as an "Error~" string.
                bool Accessble = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(BRARETRO.Modules.EMR.Controllers.Controller_INVStockInItem.AccessProgramCode, RequestID, "delete");
                if (Accessble == false) { result = "Error : You don't have permission to delete this record"; return result; }
                INV_StockInItem the_record = new INV_StockInItem();
                // Only active rows match, so deleting an item that is already deleted returns the
                // not-found error and leaves the row untouched.
                the_record = dbc.INV_StockInItems.Where(c => c.StockInItemID == stockIn_item_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    result = "Error~We can't find"; return result;
                }
                the_record.Active = false;
                the_record.ModifiedOn = DateTime.Now;
                the_record.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every write in this class, so each change stamps
                // the row with a new value.
                the_record.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL attempts every pending update before it
                // raises ChangeConflictException; only one update is pending here, so any conflict
                // still ends in the catch below.
                dbc.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                result = "Success~";

            }
            catch (Exception ex)
            {
                // Any exception, including a database error, becomes "Error~" plus its message
                // instead of propagating.
                result = "Error~" + ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Creates an item when stockIn_item_id is null or empty and updates it otherwise, after
        /// checking quantities and duplicates, then upserts expiry rows from the ExpiryData JSON
        /// when that is given. Numeric values arrive as strings. Returns "Success~" plus the item
        /// id, or an error string.
        /// </summary>
        public static string SaveStockInItem(string stockIn_item_id, string user_id, string stockIn_id, string generic_id, string item_id, string in_qty, string unit, string manufacture_id, string country_id, string unit_qty, string total_qty, string price, string currency, string total_cost, string remark, string RequestID ,string ExpiryData , string ref_qty)
        {
            LINQ_INVDataContext dbc = new LINQ_INVDataContext();
            string result;
            try
            {
                INV_StockInItem the_record = new INV_StockInItem();
                INV_StockInItem old_object = new INV_StockInItem();
                // Create path: needs 'create' permission, assigns new GUIDs and queues the insert;
                // stockIn_item_id is overwritten with the new id so that the duplicate check below
                // compares against it.
                if (stockIn_item_id == "" || stockIn_item_id == null)
                {
                    bool Accessble = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(BRARETRO.Modules.EMR.Controllers.Controller_INVStockInItem.AccessProgramCode, RequestID, "create");
                    if (Accessble == false) { return " Error : You don't have permission to create record"; }
                    the_record = new INV_StockInItem
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StockInItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    dbc.INV_StockInItems.InsertOnSubmit(the_record);
                    stockIn_item_id = the_record.StockInItemID;
                }

                else
                {
                    bool Accessble = BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(BRARETRO.Modules.EMR.Controllers.Controller_INVStockInItem.AccessProgramCode, RequestID, "update");
                    if (Accessble == false) { return " Error : You don't have permission to update this record"; }
                    // The update path does not filter on Active, so an inactive item can still be
                    // found and edited; an unknown id throws and comes back as "Error~System
                    // cannot find the record".
                    the_record = dbc.INV_StockInItems.Where(c => c.StockInItemID == stockIn_item_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                }
                // Each TryParse uses the current culture; text that is null or fails to parse
                // leaves the value at 0 instead of raising, e.g. in_qty "abc" saves InQty 0.
                decimal InQty = 0;
                decimal.TryParse(in_qty, out InQty);
                decimal DefaultUnitQty = 0;
                decimal.TryParse(unit_qty, out DefaultUnitQty);
                decimal TotalInQty = 0;
                decimal.TryParse(total_qty, out TotalInQty);
                decimal Price = 0;
                decimal.TryParse(price, out Price);
                decimal TotalCost = 0;
                decimal.TryParse(total_cost, out TotalCost);
                // Add Ref Qty
                decimal RefQty = 0;
                decimal.TryParse(ref_qty, out RefQty);

                //Check the Invoice Qty and StockIn Qty
                INV_StockIn the_StockIn = dbc.INV_StockIns.Where(c => c.Active == true && c.StockInID == stockIn_id).FirstOrDefault();

                    // The cap applies only when the parent stock-in is found and its InvoiceNo is
                    // anything but the empty string (a null InvoiceNo also counts). TotalInQty may
                    // then not exceed RefQty: total 12 with ref 10 throws, while 10 with ref 10
                    // passes.
                    if (the_StockIn != null && (the_StockIn.InvoiceNo != "" && TotalInQty > RefQty))
                    {
                        throw new Exception("Please check Qty and Ref Qty.");
                    }

                // Loads the active items of the target stock-in from the database; the pending
                // insert of a new record is not included in this query's result.
                var Dataresult = dbc.INV_StockInItems.Where(c => c.Active == true && c.StockInID == stockIn_id).ToList();

                // To Check the Duplicate this item Name in this Stock In Record
                foreach (var listedItem in Dataresult)
                {
                    // An item id already used on another active row of the same stock-in is
                    // rejected. Skipping the record's own id lets an update keep its item. For a
                    // new record the id is the fresh GUID, so any existing row with the same
                    // ItemID throws.
                    if (listedItem.ItemID == item_id && listedItem.StockInItemID != stockIn_item_id)
                    {
                        throw new Exception("This item is already listed");
                    }
                }

                CultureInfo EngCI = new CultureInfo("en-US");

                // Every field is overwritten from the arguments, on create and on update alike, so
                // callers must send the full set of values and not only the ones that changed.
                the_record.UnitID = unit;
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.ItemID = item_id;
                the_record.StockInID = stockIn_id;
                the_record.InQty = InQty;
                the_record.GenericID = generic_id;
                the_record.ManufactureID = manufacture_id;
                the_record.CountryID = country_id;
                the_record.DefaultUnitQty = DefaultUnitQty; //DefaultUnitQty
                the_record.TotalInQty = TotalInQty;
                the_record.Price = Price;
                the_record.CurrencyExchangeID = currency;
                the_record.TotalCost = TotalCost;
                the_record.RefQty = RefQty; //Ref Qty
                // The literal text "undefined" is stored as a single space; every other remark,
                // including an empty one, is stored unchanged.
                the_record.Remark = (remark == "undefined") ? " " :
                remark;


                // Pending updates are read before SubmitChanges because GetModifiedMembers reports
                // original and current values only while the changes are unsubmitted. A new record
                // is a pending insert, not an update, so creating an item writes no update log.
                var modInfo = dbc.GetChangeSet().Updates.OfType<INV_StockInItem>().FirstOrDefault();
                if (modInfo != null)
                {
                    // The boolean the log call returns has no effect; the save goes on either way.
                    if (!(Controller_SystemLog.WirteUpdateLog(dbc.INV_StockInItems.GetModifiedMembers(modInfo).ToList(), stockIn_item_id, user_id)))
                    {

                    }
                }
                // The item is committed here, before the expiry handling, so expiry rows can
                // reference the stored StockInItemID; if the expiry block then fails, an error is
                // returned but the item change stays saved.
                dbc.SubmitChanges();
                // Expiry Date
                if(ExpiryData!="") { 
                var Stockin = dbc.INV_StockIns.Where(c => c.StockInID == the_record.StockInID).FirstOrDefault();
                // Expiry rows require the parent stock-in to have a location; a null or empty
                // LocationID throws here.
                if (Stockin.LocationID == null || Stockin.LocationID == "")
                    {
                    throw new Exception("Please select location.");
                }

                List<ExpiryInObject> ExpiryObjects = JsonConvert.DeserializeObject<List<ExpiryInObject>>(ExpiryData);
                List<string> ExpiryInIDs = ExpiryObjects.Select(c => c.ItemExpireID).ToList();
                // One query fetches every referenced expiry row (Contains becomes an SQL IN list)
                // instead of one lookup per entry; rows are matched by ItemExpireID alone.
                var _ExpiryIns = dbc.INV_ExpireIns.Where(c => ExpiryInIDs.Contains(c.ItemExpireID)).ToList();
                foreach (var parExpiryIn in ExpiryObjects)
                {
                    var the_ExpiryIn = _ExpiryIns.Where(c => c.ItemExpireID == parExpiryIn.ItemExpireID).FirstOrDefault();
                    // An id not found in the database is inserted under the client-supplied
                    // ItemExpireID and linked to this item; a found row is updated in place
                    // whatever StockInItemID it already carries.
                    if (the_ExpiryIn == null)
                    {
                        the_ExpiryIn = new INV_ExpireIn
                        {
                            ItemExpireID = parExpiryIn.ItemExpireID,
                            Active = true,
                            CreatedOn = DateTime.Now,
                            CreatedBy = RequestID,
                            StockInItemID = the_record.StockInItemID
                        };
                        dbc.INV_ExpireIns.InsertOnSubmit(the_ExpiryIn);
                            
                    }
                    the_ExpiryIn.Remark = parExpiryIn.Remark;
                    the_ExpiryIn.Qty = parExpiryIn.Qty;
                    the_ExpiryIn.ExpireDate = parExpiryIn.ExpireDate;
                    // Expiry rows record RequestID as creator and modifier, whereas the item
                    // record stores user_id.
                    the_ExpiryIn.ModifiedBy = RequestID;
                    the_ExpiryIn.ModifiedOn = DateTime.Now;
                    the_ExpiryIn.LastAction = Guid.NewGuid().ToString();
                    // Submitting inside the loop stores each expiry entry as soon as it is
                    // processed, so an error on a later entry keeps the earlier ones.
                    dbc.SubmitChanges();
                }
             }           
                    // The item id follows "~"; on create it is the generated GUID, which the
                    // caller needs for later updates.
                    result = "Success~" + the_record.StockInItemID;
                return result;
            }
            catch (Exception ex)
            {
                result = "Error~" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Imports stock-in lines from delimited rows. Cell 0 is not read. Cells 1 to 8 hold the
        /// code matched against ItemCode, the generic name, manufacturer name, country name,
        /// warehouse code, quantity, unit label and expiry date. Generics, manufacturers and
        /// countries that are not found are created on the fly. Returns the id of the last stock-in
        /// header used, or "Error : " plus the message.
        /// </summary>
        public static string ExcelImportAllData(string parExcelRowDatas, string companyid, string RequestID)
        {
            // Default conversion factor, used when an item has no UOM conversion rows.
            int multipleNo = 1;
            try
            {
                LINQ_MasterDataContext dbm = new LINQ_MasterDataContext();
                LINQ_INVDataContext dbi = new LINQ_INVDataContext();
                LINQ_EMRDataContext dbe = new LINQ_EMRDataContext();
                string result = "";

                // Values carried over from the last row that was fully imported; LocationIDs
                // decides when a new stock-in header is started.
                string LocationIDs = "";
                string ManufacterIDs = "";
                string CountryIDs = "";
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                foreach (string excelRowData in excelRowDatas)
                {
                    // A row with fewer cells than the indexes read below raises
                    // IndexOutOfRangeException, which ends the whole import with an error while
                    // earlier rows stay saved.
                    var excelData = excelRowData.Split('~');
                    var columnIndex_forItemName = 1;
                    var columnIndex_forGenericName = 2;
                    var columnIndex_forManufactureName = 3;
                    var columnIndex_forCountryName = 4;
                    var columnIndex_forWarehouseCode = 5;
                    var columnIndex_forInQty = 6;
                    var columnIndex_forItemUnit = 7;
                    var columnIndex_forExpireDate = 8;
                    string generic_id = "";
                    string manufacture_id = "";
                    string LocationID = "";
                    string country_id = "";
                    // An empty generic name leaves generic_id empty; otherwise the first active
                    // generic with exactly this name is reused, or a new one is queued on the EMR
                    // context.
                    if (excelData[columnIndex_forGenericName] != "")
                    {
                        var generic = dbe.EMR_Generics.Where(c => c.GenericName == excelData[columnIndex_forGenericName] && c.Active == true).FirstOrDefault();
                        if (generic == null)
                        {

                            var generic_record = new EMR_Generic
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                GenericID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            generic_id = generic_record.GenericID;
                            generic_record.ModifiedBy = RequestID;
                            generic_record.ModifiedOn = DateTime.Now;
                            generic_record.LastAction = Guid.NewGuid().ToString();
                            generic_record.GenericName = excelData[columnIndex_forGenericName];
                            generic_record.Description = "";
                            // The new generic is only queued here; it is written by
                            // dbe.SubmitChanges later in the row, which runs only when the item is
                            // found.
                            dbe.EMR_Generics.InsertOnSubmit(generic_record);
                        }
                        else
                        {
                            generic_id = generic.GenericID;
                        }
                    }

                    // Manufacturers are Mst_Manufacturer rows matched by SupplierName; a new one
                    // gets a running SupplierCode and a StartDate of today.
                    if (excelData[columnIndex_forManufactureName] != "")
                    {
                        var manufacture = dbm.Mst_Manufacturers.Where(c => c.SupplierName == excelData[columnIndex_forManufactureName] && c.Active == true).FirstOrDefault();
                        if (manufacture == null)
                        {
                            var manufacture_record = new Mst_Manufacturer
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                SupplierID = Guid.NewGuid().ToString(),
                                SupplierCode = Controller_RunningNo.GetNewRunningCode("SupplierCode", RequestID),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            manufacture_id = manufacture_record.SupplierID;
                            manufacture_record.ModifiedBy = RequestID;
                            manufacture_record.ModifiedOn = DateTime.Now;
                            manufacture_record.LastAction = Guid.NewGuid().ToString();
                            manufacture_record.SupplierName = excelData[columnIndex_forManufactureName];
                            manufacture_record.Email = "";
                            manufacture_record.ContactInfo = "";
                            manufacture_record.ContactPerson = "";
                            manufacture_record.Source = "";
                            manufacture_record.Description = "";
                            var today = DateTime.Today;
                            manufacture_record.StartDate = today;
                            dbm.Mst_Manufacturers.InsertOnSubmit(manufacture_record);

                        }
                        else
                        {
                            manufacture_id = manufacture.SupplierID;
                        }

                    }
                    // Countries follow the same find-or-create pattern, and a new one gets a
                    // running CountryCode.
                    if (excelData[columnIndex_forCountryName] != "")
                    {
                        var country = dbm.Mst_Countries.Where(c => c.CountryName == excelData[columnIndex_forCountryName] && c.Active == true).FirstOrDefault();
                        if (country == null)
                        {
                            var country_record = new Mst_Country
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                CountryID = Guid.NewGuid().ToString(),
                                CountryCode = Controller_RunningNo.GetNewRunningCode("CountryCode", RequestID),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            country_id = country_record.CountryID;
                            country_record.ModifiedBy = RequestID;
                            country_record.ModifiedOn = DateTime.Now;
                            country_record.LastAction = Guid.NewGuid().ToString();
                            country_record.Description = "";
                            country_record.CountryName = excelData[columnIndex_forCountryName];
                            dbm.Mst_Countries.InsertOnSubmit(country_record);
                        }
                        else
                        {
                            country_id = country.CountryID;
                        }
                    }

                    // LocationID is reset to empty at the start of every row, so this lookup runs
                    // for each row; the warehouse code must match an active location of type
                    // "Warehouse", or the import stops with this error.
                    if (LocationID == "")
                    {
                        var location = dbm.Mst_Locations.Where(c => c.LocationCode == excelData[columnIndex_forWarehouseCode] && c.Active == true && c.LocationType == "Warehouse").FirstOrDefault();
                        if (location == null)
                        {
                            throw new Exception("Warehoue Code can't be blank.");
                        }
                        LocationID = location.LocationID;
                    }

                    // A new header starts on the first row (result still empty) or when the
                    // warehouse differs from that of the last imported row. Example: warehouses A,
                    // A, B, A give three headers, because only consecutive rows share a header. A
                    // row whose item is not found does not update LocationIDs.
                    if (result == "" || LocationIDs != LocationID)
                    {
                        var Stockin_record = new INV_StockIn
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            StockInID = Guid.NewGuid().ToString(),
                            StockInNo = Controller_RunningNo.GetNewRunningCode("StockInNo", RequestID),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        CultureInfo EngCI = new CultureInfo("en-US");
                        Stockin_record.ModifiedBy = RequestID;
                        Stockin_record.ModifiedOn = DateTime.Now;
                        Stockin_record.LastAction = Guid.NewGuid().ToString();
                        Stockin_record.Remark = "";
                        Stockin_record.StockInStatus = "New";
                        var today = DateTime.Now;
                        Stockin_record.StockInDate = today;
                        Stockin_record.LocationID = LocationID;
                        // A header takes its supplier and country from the row that opened it;
                        // later rows under the same header can carry other values on their items.
                        Stockin_record.SupplierID = manufacture_id;
                        Stockin_record.CountryID = country_id;
                        Stockin_record.InvoiceNo = "";
                        Stockin_record.RefNo = "";
                        // The header is only queued on the inventory context. The
                        // dbm.SubmitChanges that follows writes the new manufacturers and
                        // countries, while the header itself is written by dbi.SubmitChanges once
                        // an item row is saved.
                        dbi.INV_StockIns.InsertOnSubmit(Stockin_record);
                        dbm.SubmitChanges();
                        // result holds the current header id; new item rows link to it, and it is
                        // the method's return value.
                        result = Stockin_record.StockInID;
                    }
                    var the_record = new INV_StockInItem
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        StockInItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    string stockIn_item_id = the_record.StockInItemID;

                    // Starts at multipleNo (1) and is replaced by the smallest conversion value
                    // when the item has conversion rows.
                    decimal? Refqty_toImportItem = (decimal)multipleNo;
                    // When no active item has this code, the row adds no stock-in item, though a
                    // header and any master records queued above can still be written by later
                    // submits.
                    var item = dbm.EMR_Items.Where(c => c.ItemCode == excelData[columnIndex_forItemName] && c.Active == true).FirstOrDefault();
                    if (item != null)
                    {
                        // The unit named in the row must exist for the item, or the import stops;
                        // among duplicate labels the lowest ShowSeq wins, and its id is also used
                        // to look up the price.
                        var item_uom = dbm.EMR_ItemUOMs.Where(c => c.ItemID == item.ItemID && c.UomLabel == excelData[columnIndex_forItemUnit] && c.Active == true).OrderBy(c => c.ShowSeq).FirstOrDefault();
                        if (item_uom == null)
                            throw new Exception("Item "+item.ItemName+" unit not match with import unit.");

                        var uomQty = dbm.EMR_ItemUOMs.Where(c => c.ItemID == item.ItemID && c.Active == true).ToList();

                        // The item's first unit by ShowSeq serves as the base unit when deciding
                        // whether a conversion applies.
                        var selectedUom = uomQty.OrderBy(c => c.ShowSeq).FirstOrDefault();

                        if (selectedUom == null)
                            throw new Exception("Item " + item.ItemName + " unit does not exit.");

                        var itemUomConv = dbm.EMR_ItemUOMConversions.Where(c => c.ItemID == item.ItemID && c.Active == true).ToList();
                        
                        // Takes the smallest factor among all of the item's active conversions,
                        // regardless of which units each one links.
                        var itemUomCo = itemUomConv.OrderBy(c => c.Conversion).FirstOrDefault();
                        if(itemUomCo != null)
                         Refqty_toImportItem = itemUomCo.Conversion;

                        var item_price = dbm.EMR_ItemPrices.Where(c => c.ItemID == item.ItemID && c.UnitID == item_uom.ItemUOMID && c.Active == true).FirstOrDefault();
                        decimal in_qty;
                        decimal.TryParse(excelData[columnIndex_forInQty], out in_qty);
                        decimal Uom_unit;
                        // DefaultUnitQty is 1 when the row's unit is the base unit and the
                        // conversion factor otherwise. Example: base Tablet, row unit Box,
                        // smallest conversion 10 and quantity 5 give DefaultUnitQty 10 and
                        // TotalInQty 50.
                        if (selectedUom.UomLabel != excelData[columnIndex_forItemUnit])
                            decimal.TryParse(Refqty_toImportItem.ToString(), out Uom_unit);
                        else
                            Uom_unit = 1;

                        // The price comes from the item's price row for the row's unit, and
                        // without one both Price and TotalCost are 0; TotalCost is quantity times
                        // this unit price, e.g. 5 × 2.00 = 10.00.
                        decimal item_price_col;
                        if (item_price != null)
                            decimal.TryParse(item_price.Price.ToString(), out item_price_col);
                        else
                            item_price_col = 0;


                        the_record.UnitID = item_uom.ItemUOMID;
                        the_record.ModifiedBy = RequestID;
                        the_record.ModifiedOn = DateTime.Now;
                        the_record.LastAction = Guid.NewGuid().ToString();
                        the_record.ItemID = item.ItemID;
                        the_record.StockInID = result;
                        the_record.InQty = in_qty;
                        the_record.GenericID = generic_id;
                        the_record.DefaultUnitQty = Uom_unit;
                        the_record.TotalInQty = in_qty * Uom_unit;
                        the_record.Price = item_price_col;
                        // Fixed currency exchange id applied to every imported line.
                        the_record.CurrencyExchangeID = "b2162f4c-1b0b-4f94-aef9-51bf95057e22";
                        the_record.TotalCost = in_qty * item_price_col;
                        the_record.Remark = " ";
                        the_record.ManufactureID = manufacture_id;
                        the_record.CountryID = country_id;

                        dbi.INV_StockInItems.InsertOnSubmit(the_record);
                        // Commit order is master data, then EMR generics, then the inventory
                        // header and item, so records created earlier in the row are stored before
                        // the rows that refer to them.
                        dbm.SubmitChanges();
                        dbe.SubmitChanges();
                        dbi.SubmitChanges();
                        // One expiry row per imported line, holding the line's whole quantity.
                        var expiryIn_record = new INV_ExpireIn
                        {
                            ItemExpireID = Guid.NewGuid().ToString(),
                            Active = true,
                            CreatedOn = DateTime.Now,
                            CreatedBy = RequestID,
                            StockInItemID = stockIn_item_id
                        };
                        dbi.INV_ExpireIns.InsertOnSubmit(expiryIn_record);
                        expiryIn_record.Remark = "";
                        expiryIn_record.Qty = in_qty;
                        CultureInfo EngCI = new CultureInfo("en-US");
                        var ExpireDate = DateTime.Today;
                        // The cell must match "dd/MM/yyyy HH:mm:ss" exactly; on failure
                        // TryParseExact sets ExpireDate to DateTime.MinValue, replacing the
                        // DateTime.Today set just before it, so a value without the time part
                        // yields MinValue.
                        DateTime.TryParseExact(excelData[columnIndex_forExpireDate], "dd/MM/yyyy HH:mm:ss", EngCI, System.Globalization.DateTimeStyles.None, out ExpireDate);
                        expiryIn_record.ExpireDate = ExpireDate;
                        expiryIn_record.ModifiedBy = RequestID;
                        expiryIn_record.ModifiedOn = DateTime.Now;
                        expiryIn_record.LastAction = Guid.NewGuid().ToString();
                        dbi.SubmitChanges();
                        // Set only after a successful item row, so a skipped row does not change
                        // how headers are grouped.
                        LocationIDs = LocationID;
                        ManufacterIDs = manufacture_id;
                        CountryIDs = country_id;
                    }


                }

            
                return result;
            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }

        /// <summary>
        /// Sets the country of existing items from rows holding item name, country name and
        /// manufacturer name in cells 0 to 2. Returns "true", or "Error : " plus the message.
        /// </summary>
        public static string ExcelImportCountryData(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext dbm = new LINQ_MasterDataContext();
                LINQ_INVDataContext dbi = new LINQ_INVDataContext();
                LINQ_EMRDataContext dbe = new LINQ_EMRDataContext();
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                foreach (string excelRowData in excelRowDatas)
                {
                    var excelData = excelRowData.Split('~');
                    var columnIndex_forItemName = 0;
                    var columnIndex_forCountryName = 1;

                    var columnIndex_foManifactorName = 2;

                    string country_id = "";

                    // Country names are compared with all spaces removed on both sides; without a
                    // match country_id stays empty, and that empty value is still written to a
                    // matched item.
                    var country = dbm.Mst_Countries.Where(c => c.CountryName.ToString().Replace(" ","") == excelData[columnIndex_forCountryName].ToString().Replace(" ", "") && c.Active == true).FirstOrDefault();
                    if (country != null)
                    {
                        country_id = country.CountryID;
                    }
                    if (excelData[columnIndex_foManifactorName] != "")
                    {

                        // Items are found by a composed name, item + "(" + manufacturer + ")", so
                        // cells "X" and "Y" look up "X(Y)"; a row with an empty manufacturer
                        // changes nothing.
                        var createdDoctor = dbm.EMR_Items.Where(c => c.ItemName == excelData[columnIndex_forItemName]+"("+excelData[columnIndex_foManifactorName]+")" && c.Active == true).FirstOrDefault();
                     
                        if (createdDoctor != null)
                        {
                            createdDoctor.CountryID = country_id;
                           
                        }

                    }
                    // Each row is committed separately, so rows before a failure keep their
                    // changes.
                    dbm.SubmitChanges();
                }

            
                return "true";
            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }

        /// <summary>
        /// Creates one completed EMR_Visit for each row whose cell 0 is non-empty, resolving the
        /// patient, station, hospital location, doctor and speciality from the row's cells. Returns
        /// an empty string on success, or "Error : " plus the message.
        /// </summary>
        public static string ExcelVisitRecords(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext dbm = new LINQ_MasterDataContext();
                LINQ_INVDataContext dbi = new LINQ_INVDataContext();
                LINQ_EMRDataContext dbe = new LINQ_EMRDataContext();
                string test = "";
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                foreach (string excelRowData in excelRowDatas)
                {
                    var excelData = excelRowData.Split('~');
                    var columnIndex_forPatientNo = 0;
                    var columnIndex_forVisitDate = 1;
                    var columnIndex_forClinic = 2;
                    var columnIndex_forDiseaseCode = 3;
                    var columnIndex_forIstReturn = 4;
                    var columnIndex_forVisitType = 6;
                    var columnIndex_forServiceType = 7;
                    var columnIndex_forIsEnrollAdoc = 8;
                    var columnIndex_forDoctorName = 9;
                    var columnIndex_forType = 10;
                    var columnIndex_forRemark = 11;
                    if (excelData[columnIndex_forPatientNo] != "")
                    {
                        // The visit number is taken directly from cell 0, the same value used to
                        // look up the patient.
                        var visit_record = new EMR_Visit
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            VisitID = Guid.NewGuid().ToString(),
                            VisitNo = excelData[columnIndex_forPatientNo],
                            LastAction = Guid.NewGuid().ToString()
                        };
                        dbe.EMR_Visits.InsertOnSubmit(visit_record);
                        string VisitID = visit_record.VisitID;
                        CultureInfo EngCI = new CultureInfo("en-US");
                        visit_record.ModifiedBy = RequestID;
                        visit_record.ModifiedOn = DateTime.Now;
                        visit_record.LastAction = Guid.NewGuid().ToString();
                        // Only the second "~"-separated part of the lookup result becomes
                        // PatientID; a result without "~" throws and ends the import.
                        string patient_id = ContController_EMR_Patient_ID.GetPatientInfoByPatientNo(excelData[columnIndex_forPatientNo], RequestID, "");
                        visit_record.PatientID = patient_id.Split('~')[1];
                        visit_record.Remark = excelData[columnIndex_forType];
                        visit_record.Status = "Completed";
                        var VisitDate = DateTime.Today;
                        // The date must match "dd/MM/yyyy" exactly; otherwise VisitOn becomes
                        // DateTime.MinValue.
                        DateTime.TryParseExact(excelData[columnIndex_forVisitDate], "dd/MM/yyyy", EngCI, System.Globalization.DateTimeStyles.None, out VisitDate);
                        visit_record.VisitOn = VisitDate;
                        // Each of the following lookups must find a match: a missing station,
                        // hospital location, doctor at that station or speciality makes the next
                        // member access throw, which ends the import after the earlier rows were
                        // saved.
                        var station = dbe.EMR_Stations.Where(c => c.Active == true && c.StationCode == excelData[columnIndex_forClinic]).FirstOrDefault();
                        var locationID = dbe.EMR_StationLocationViews.Where(c => c.StationID == station.StationID && c.LocationType == "Hospital" && c.Active == true).FirstOrDefault();
                        visit_record.LocationID = locationID.LocationID;
                        var doctor = dbe.EMR_StationDoctorViews.Where(c => c.StationID == station.StationID && c.DoctorName == excelData[columnIndex_forDoctorName] && c.Active == true).FirstOrDefault();
                        visit_record.DoctorID = doctor.DoctorID;
                        var speciality = dbm.EMR_Specialities.Where(c => c.Active == true && c.SpecialityCodeNo == excelData[columnIndex_forDiseaseCode]).FirstOrDefault();
                        visit_record.SpecialityID = speciality.SpecialityID;
                        visit_record.Sec_SpecialityID = "";
                        visit_record.Ter_SpecialityID = "";
                        visit_record.VisitType = excelData[columnIndex_forVisitType];
                        visit_record.ServiceType = excelData[columnIndex_forServiceType];
                        visit_record.ProcedureType = "";
                        // IsEnroll is "Enroll" only for a case-insensitive "true"; anything else,
                        // including empty, gives "Non-Enroll".
                        if (excelData[columnIndex_forIsEnrollAdoc].ToLower() == ("true"))
                        {
                            visit_record.IsEnroll = "Enroll";
                        }
                        else
                        {
                            visit_record.IsEnroll = "Non-Enroll";
                        }
                        // Reads pending EMR_Visit updates from dbm's change set; the visit built
                        // above is a pending insert on dbe.
                        var record = dbm.GetChangeSet().Updates.OfType<EMR_Visit>().FirstOrDefault();
                        if (record != null)
                        {
                            if (!(Controller_SystemLog.WirteUpdateLog(dbe.EMR_Visits.GetModifiedMembers(record).ToList(), VisitID, RequestID)))
                            {

                            }
                        }
                    }
                    // Submitted once per row, including rows skipped above, where nothing is
                    // pending.
                    dbe.SubmitChanges();

                }
                return test;
            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }

        /// <summary>
        /// Adds order items to existing visits and mirrors each one as an invoice item on the
        /// visit's invoice, creating the order or invoice when missing. Cells read: visit number 0,
        /// item name 2, item code 3, price 4, quantity 5, cost 7, outer-medicine flag 8, dosage
        /// name 9, dosage days 10. Returns "" or "Error : " plus the message.
        /// </summary>
        public static string ExcelBrandRecords(string parExcelRowDatas, string companyid, string RequestID)
        {
            // Divisor for the percentage discount in the dosage-based recalculation below.
            int multipleNo = 100;
            LINQ_MasterDataContext dbm = new LINQ_MasterDataContext();
            LINQ_INVDataContext dbi = new LINQ_INVDataContext();
            LINQ_EMRDataContext dbe = new LINQ_EMRDataContext();
            LINQ_BillingDataContext dbb = new LINQ_BillingDataContext();
            try
            {
                string result = "";
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                // Ids of the invoices created during this import; totalInvoice recomputes them
                // once all rows are done.
                string [] InvoiceList = new string[]
                {

                };
                foreach (string excelRowData in excelRowDatas)
                {
                    var excelData = excelRowData.Split('~');
                    var columnIndex_forVisitNo = 0;
                    var columnIndex_forServiceDate = 1;
                    var columnIndex_forItemName = 2;
                    var columnIndex_forItemCode = 3;
                    var columnIndex_forPrice = 4;
                    var columnIndex_forQty = 5;
                    var columnIndex_forCost = 7;
                    var columnIndex_forIsOuterMedicine = 8;
                    var columnIndex_forDosage = 9;
                    var columnIndex_forDosageDays = 10;

                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        string orderID = "";
                        // The visit must exist, because its id, patient, date and location are
                        // used below.
                        var visit = dbe.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();

                        var order = dbb.EMR_OrderViews.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();
                        // When the visit has no order, SaveOrderFromVisitForm creates one, and the
                        // second "~"-separated part of its result is taken as the new order id.
                        if (order == null)
                        {
                            string XD = Controller_EMR_Order.SaveOrderFromVisitForm(visit.VisitID, RequestID, "false");
                            orderID = XD.Split('~')[1];
                        }
                        else
                        {
                            orderID = order.OrderID;
                        }

                        var the_record = new EMR_OrderItem
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            OrderItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                            AddedBy = RequestID,
                            isCreateInvoiceOnRefer = false,
                            AddedOn = DateTime.Now,

                        };
                        dbb.EMR_OrderItems.InsertOnSubmit(the_record);

                        // The item is matched by ItemName against either the name cell or the code
                        // cell, and its first active unit by ShowSeq becomes the order unit.
                        var item = dbm.EMR_Items.Where(c => c.Active == true && (c.ItemName == excelData[columnIndex_forItemName] || c.ItemName == excelData[columnIndex_forItemCode])).FirstOrDefault();
                        var selectedUom = dbm.EMR_ItemUOMs.Where(c => c.Active == true && c.ItemID == item.ItemID).OrderBy(c => c.ShowSeq).FirstOrDefault();
                        var dosage = dbe.EMR_Dosages.Where(c => c.Active == true && c.DosageName== excelData[columnIndex_forDosage]).FirstOrDefault();

                        decimal price;
                        decimal.TryParse(excelData[columnIndex_forPrice], out price);
                        decimal cost;
                        decimal.TryParse(excelData[columnIndex_forCost], out cost);
                        decimal discount_value;
                        // Orders whose IsRetire flag is true get a 50 percent discount, all others
                        // none; the order view must exist.
                        var isRetail = dbb.EMR_OrderViews.Where(c => c.Active == true && c.OrderID == orderID).FirstOrDefault();
                        if (isRetail.IsRetire == true)
                        {
                            discount_value = 50;
                        }
                        else
                        {
                            discount_value = 0;
                        }
                        int qty= 0;
                        int.TryParse(excelData[columnIndex_forQty], out qty);
                        CultureInfo EngCI = new CultureInfo("en-US");
                        the_record.ModifiedBy = RequestID;
                        the_record.ModifiedOn = DateTime.Now;
                        the_record.LastAction = Guid.NewGuid().ToString();
                        the_record.ItemID = item.ItemID;
                        the_record.OrderID = orderID;
                        the_record.UnitID = selectedUom.ItemUOMID;
                        the_record.Price = price;
                        the_record.Cost = cost;
                        the_record.Qty = qty;
                        // The discount is taken on cost, not price: cost 2000 at 50 percent gives
                        // DiscountValue 1000 and TotalCost 1000.
                        the_record.DiscountValue = cost * (discount_value / 100);
                        if (discount_value>0)
                            the_record.DiscountPercentage = true;
                        else
                            the_record.DiscountPercentage = false;

                        the_record.IsFromMR = true;
                        the_record.Discount = discount_value;
                        the_record.Remarks = "";
                        the_record.TotalCost = Convert.ToDecimal(cost - the_record.DiscountValue);
                        the_record.AddedType = "";
                        the_record.DosageTime = "";
                        the_record.DosageAmount = "";
                        the_record.DosageInstruction = "";
                        the_record.IsOuterMedicine = (excelData[columnIndex_forIsOuterMedicine] == "Yes") ? true : false;
                        // The dosage named in cell 9 must exist; otherwise reading its id throws
                        // and the import stops.
                        the_record.DosageID = dosage.DosageID;
                        the_record.ReFerClinicID = "";
                        the_record.isReferOutside = false;
                        int DosageDays = 0;
                        int.TryParse(excelData[columnIndex_forDosageDays], out DosageDays);
                        the_record.DosageDays = (decimal)DosageDays;
                        // Quantity is recalculated from the dosage when the item view's
                        // IsNotUsedDosage is false or null (Convert.ToBoolean of null is false)
                        // and the dosage name does not contain both "prn" and "(if need)".
                        // Example: Count 3, 5 days, price 100 and 50 percent give Qty 15, Cost
                        // 1500, TotalCost 750.
                        if (the_record.DosageID != "")
                        {
                            var isNotCountedDosage = dbm.EMR_ItemVIews.Where(c => c.Active == true && c.ItemID == the_record.ItemID).FirstOrDefault();
                            if (isNotCountedDosage != null)
                            {
                                if (!(Convert.ToBoolean(isNotCountedDosage.IsNotUsedDosage)))
                                {
                                    var the_dosage = dbe.EMR_Dosages.Where(c => c.Active == true && c.DosageID == the_record.DosageID).FirstOrDefault();
                                    if (the_dosage != null)
                                    {
                                        if (the_dosage.DosageName.Contains("prn") && the_dosage.DosageName.Contains("(if need)"))
                                        {
                                            the_record.Qty = qty;
                                        }
                                        else
                                        {
                                            the_record.Qty = Convert.ToInt32(the_dosage.Count * the_record.DosageDays);
                                            the_record.Cost = Convert.ToDecimal(the_record.Qty * the_record.Price);
                                            the_record.TotalCost = Convert.ToDecimal(the_record.Cost - (the_record.Cost*the_record.Discount)/multipleNo);
                                        }
                                    }


                                }
                            }
                        }

                        // Reads pending EMR_OrderItem updates from dbm's change set; the order
                        // item here is a pending insert on dbb.
                        var the_updateRecord = dbm.GetChangeSet().Updates.OfType<EMR_OrderItem>().FirstOrDefault();
                        if (the_updateRecord != null)
                        {
                            if (!(Controller_SystemLog.WirteUpdateLog(dbb.EMR_OrderItems.GetModifiedMembers(the_updateRecord).ToList(), the_record.OrderItemID, RequestID)))
                            {

                            }
                        }

                        //_Invoice
                        EMR_Invoice the_Invoice = new EMR_Invoice();
                        // Invoices are kept per visit and the first active one is reused; an
                        // invoice created on one row is visible to later rows of the same visit
                        // once the row-end submit has stored it.
                        the_Invoice = dbb.EMR_Invoices.Where(c => c.Active == true && c.VisitID == visit.VisitID).FirstOrDefault();


                        if (the_Invoice == null)
                        {
                            the_Invoice = new EMR_Invoice
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true
                            };
                            the_Invoice.TotalCost = 0.0M;
                            the_Invoice.InvoicePayment = 0.0M;
                            the_Invoice.Balance = 0.0M;
                            the_Invoice.InvoiceID = Guid.NewGuid().ToString();
                            the_Invoice.InvoiceNo = Controller_RunningNo.GetNewRunningCode("InvoiceNo", RequestID);
                            the_Invoice.LastAction = Guid.NewGuid().ToString();
                            dbb.EMR_Invoices.InsertOnSubmit(the_Invoice);
                            the_Invoice.ModifiedBy = RequestID;
                            the_Invoice.ModifiedOn = DateTime.Now;
                            the_Invoice.PatientID = visit.PatientID;
                            the_Invoice.VisitID = visit.VisitID;
                            var today = DateTime.Today;
                            the_Invoice.InvoiceDate = visit.VisitOn;
                            the_Invoice.Status = "Completed";
                            the_Invoice.TotalCost = 0;
                            the_Invoice.InvoicePayment = 0;
                            the_Invoice.DiscountPercent = 0;
                            the_Invoice.TotalDiscount = 0;
                            the_Invoice.Balance = 0;
                            the_Invoice.Other1Remark = "";
                            the_Invoice.Other1Amount = 0;
                            the_Invoice.Other2Remark = "";
                            the_Invoice.Other2Amount = 0;
                            the_Invoice.Remark = "";
                            the_Invoice.CurrencyExchangeID = "b2162f4c-1b0b-4f94-aef9-51bf95057e22";
                            // The invoice location is the stock-in/out warehouse of the station
                            // whose id equals the visit's LocationID; if either view row is
                            // missing, the next access throws.
                            var location = dbe.EMR_StationLocationViews.Where(c => c.StationID == visit.LocationID && c.Active == true).FirstOrDefault();
                            var locationID = dbe.EMR_StationLocationViews.Where(c => c.StationID == location.StationID && c.LocationType == "Warehouse" && c.Active == true && c.IsStockInOutStore==true).
                                FirstOrDefault();
                            the_Invoice.LocationID = locationID.LocationID;

                            // Only newly created invoices are recorded, so invoices that already
                            // existed receive items but are not re-totalled by totalInvoice.
                            if (!(Array.Exists(InvoiceList, element => element == the_Invoice.InvoiceID)))
                            {
                                InvoiceList = InvoiceList.Append(the_Invoice.InvoiceID).ToArray();
                            }

                        }
                        // _Invoice item

                        var the_InvoiceItem = new EMR_InvoiceItem
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            InvoiceItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                            AddedBy = RequestID,
                            AddedOn = DateTime.Now,

                        };
                        dbb.EMR_InvoiceItems.InsertOnSubmit(the_InvoiceItem);

                        the_InvoiceItem.ModifiedBy = RequestID;
                        the_InvoiceItem.ModifiedOn = DateTime.Now;
                        the_InvoiceItem.LastAction = Guid.NewGuid().ToString();
                        the_InvoiceItem.ItemID = item.ItemID;
                        the_InvoiceItem.InvoiceID = the_Invoice.InvoiceID;
                        the_InvoiceItem.UnitID = selectedUom.ItemUOMID;
                        the_InvoiceItem.Price = price;
                        the_InvoiceItem.Cost = cost;
                        // The invoice item copies the row's price, cost and quantity, not the
                        // values recalculated from the dosage on the order item.
                        the_InvoiceItem.Qty = qty;
                        the_InvoiceItem.DiscountValue = cost * (discount_value / 100);
                        // DiscountPercentage here follows DiscountValue and not the percentage, so
                        // a cost of 0 gives false even at 50 percent.
                        if (the_InvoiceItem.DiscountValue > 0)
                            the_InvoiceItem.DiscountPercentage = true;
                        else
                            the_InvoiceItem.DiscountPercentage = false;

                        the_InvoiceItem.Discount = discount_value;
                        the_InvoiceItem.Remarks = "";
                        the_InvoiceItem.TotalCost = Convert.ToDecimal((cost - the_InvoiceItem.DiscountValue));
                    }
                    // One commit per row writes the order item, any new invoice and the invoice
                    // item together.
                    dbb.SubmitChanges();


                }


                // Runs inside the try, so a failure while totalling is also returned as an error
                // string.
                totalInvoice(InvoiceList);


                return result;

            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }

        /// <summary>
        /// For each listed invoice, TotalCost and InvoicePayment become the sum of its active
        /// items' TotalCost, and discounts and Balance are set to 0. Example: items of 750 and 1000
        /// give 1750 in both fields and a balance of 0.
        /// </summary>
        static void totalInvoice(string[] InvoiceList)
        {
            LINQ_BillingDataContext dbb = new LINQ_BillingDataContext();
            foreach (string invoice in InvoiceList)
            {
                var invoice_items = dbb.EMR_InvoiceItems.Where(c => c.Active == true && c.InvoiceID == invoice).ToList();
                if (invoice_items.Count >= 0)
                {
                    decimal forTotalCost;
                    // The sum is formatted and parsed back with the current culture; if parsing
                    // failed, forTotalCost would stay 0.
                    decimal.TryParse(invoice_items.Select(c => c.TotalCost).Sum().ToString(), out forTotalCost);
                    // A listed invoice must be active and present; otherwise setting its fields
                    // throws to the caller.
                    var the_inv = dbb.EMR_Invoices.Where(c => c.Active == true && c.InvoiceID == invoice).FirstOrDefault();

                    the_inv.InvoicePayment = forTotalCost;
                    the_inv.TotalCost = forTotalCost;
                    the_inv.DiscountPercent = 0.0M;
                    the_inv.TotalDiscount = 0.0M;
                    the_inv.Balance = 0.0M;

                    // Committed once per invoice.
                    dbb.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Creates one approved patient letter of a fixed letter type for each row whose cell 1
        /// holds a visit number. It uses the issue date in cell 2, day count 3, revisit flag 4 and
        /// hospital stage 5, writes cell 7 into HSA1Type and cell 8 into ApprovalRemark. Returns ""
        /// or "Error : " plus the message.
        /// </summary>
        public static string ExcelHSA1Records(string parExcelRowDatas, string companyid, string RequestID)
        {

            try
            {
                LINQ_MasterDataContext dbm = new LINQ_MasterDataContext();
                LINQ_INVDataContext dbi = new LINQ_INVDataContext();
                LINQ_EMRDataContext dbe = new LINQ_EMRDataContext();
                string test = "";
                string[] excelRowDatas = parExcelRowDatas.Split('^');
                foreach (string excelRowData in excelRowDatas)
                {
                    var excelData = excelRowData.Split('~');
                    var columnIndex_forRowIndex = 0;
                    var columnIndex_forVisitNo = 1;
                    var columnIndex_forSubDate = 2;
                    var columnIndex_forDay = 3;
                    var columnIndex_forRevisit = 4;
                    var columnIndex_forHospital = 5;
                    var columnIndex_forIllbeHospital = 7;
                    var columnIndex_forHSA1Type = 8;
                    var columnIndex_forRemark = 9;
                    var columnIndex_forClinicTime = 10;
                    var columnIndex_forClinicDate = 11;
                    string VisitID = "";


                    if (excelData[columnIndex_forVisitNo] != "")
                    {
                        // The visit must exist; a missing one makes the VisitiID assignment below
                        // throw.
                        var the_visitID = dbe.EMR_Visits.Where(c => c.Active == true && c.VisitNo == excelData[columnIndex_forVisitNo]).FirstOrDefault();

                        var letter_record = new EMR_PatientLetter
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            LetterID = Guid.NewGuid().ToString(),
                            LetterNo = Controller_EMR_PatientLetter.GenerateLetterNo("003ffbb8-6079-4d32-b478-b769fa1b38a4"),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        dbe.EMR_PatientLetters.InsertOnSubmit(letter_record);
                        CultureInfo EngCI = new CultureInfo("en-US");
                        letter_record.ModifiedBy = RequestID;
                        letter_record.VisitiID = the_visitID.VisitID;
                        letter_record.LetterTypeID = "003ffbb8-6079-4d32-b478-b769fa1b38a4";
                        letter_record.Title = "";
                        letter_record.Body = "";
                        letter_record.Status = "Approved";
                        letter_record.ApprovedByID = "";
                        var issuedate = DateTime.Today;
                        // The issue date must match "dd/MM/yyyy" exactly, otherwise
                        // DateTime.MinValue is used; the value sets both ApprovedOn and FromDate.
                        DateTime.TryParseExact(excelData[columnIndex_forSubDate], "dd/MM/yyyy", EngCI, System.Globalization.DateTimeStyles.None, out issuedate);
                        letter_record.ApprovedOn = issuedate;
                        letter_record.ModifiedOn = DateTime.Now;
                        letter_record.LastAction = Guid.NewGuid().ToString();
                        letter_record.ApprovalRemark = excelData[columnIndex_forHSA1Type];
                        letter_record.FromDate = issuedate;
                        int Add_day = 0;
                        int.TryParse(excelData[columnIndex_forDay], out Add_day);
                        // ToDate is FromDate plus the day cell, so 7 gives a one-week range; an
                        // unparsable count adds 0.
                        letter_record.ToDate = issuedate.AddDays(Add_day);
                        letter_record.HSA1Type = excelData[columnIndex_forIllbeHospital];
                        // Three specific text values of the hospital cell map to "first", "second"
                        // and "third"; any other value, including empty, maps to "firstNlast".
                        if (excelData[columnIndex_forHospital] == "ပထမ")
                        {
                            letter_record.ChkHSA1 = "first";

                        }
                        else if (excelData[columnIndex_forHospital] == "ကြားဖြတ်")
                        {
                            letter_record.ChkHSA1 = "second";
                        }
                        else if (excelData[columnIndex_forHospital] == "နောက်ဆုံး")
                        {
                            letter_record.ChkHSA1 = "third";
                        }
                        else
                        {
                            letter_record.ChkHSA1 = "firstNlast";
                        }
                        letter_record.CheckRevisit = (excelData[columnIndex_forRevisit] == "Yes") ? true : false;
                        // Reads pending EMR_PatientLetter updates from dbm's change set, and a log
                        // entry would use VisitID, which stays empty in this method.
                        var record = dbm.GetChangeSet().Updates.OfType<EMR_PatientLetter>().FirstOrDefault();
                        if (record != null)
                        {
                            if (!(Controller_SystemLog.WirteUpdateLog(dbe.EMR_PatientLetters.GetModifiedMembers(record).ToList(), VisitID, RequestID)))
                            {

                            }
                        }
                        // Each letter is committed on its own.
                        dbe.SubmitChanges();

                    }
                }
                return test;

            }
            catch (Exception ex)
            {
                return "Error : " + ex.Message;
            }
        }
        /// <summary>
        /// Target type for JsonConvert when SaveStockInItem reads ExpiryData; Newtonsoft matches
        /// JSON property names to these public fields without regard to case.
        /// </summary>
        private class ExpiryInObject
        {
            public string ItemExpireID;
            /// <summary>
            /// ExpireDate and Qty are non-nullable, so entries that omit them deserialize to
            /// DateTime.MinValue and 0.
            /// </summary>
            public DateTime ExpireDate;
            public decimal Qty;
            public string Remark;
        }
    }
}
