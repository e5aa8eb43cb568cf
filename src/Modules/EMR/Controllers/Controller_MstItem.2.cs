/*
 * Imports item rows from a spreadsheet into the EMR master data one row at a time, creating or
 * updating the generic, item, unit of measure, price, barcode and unit conversion for each row.
 * The caller passes all rows as one string: rows are split on '^', cells on '~', and each cell is
 * read by a fixed position. Generics live in the EMR context and everything else in the master
 * context, and both are submitted at the end of every row, so rows already processed stay
 * committed when a later row fails. A unit id remembered across rows links a later unit of an
 * existing item to an earlier unit through a conversion record. The method returns an empty string
 * on success, or "Error : " followed by the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;



namespace BRARETRO.Modules.EMR.Controllers
{
  public partial class Controller_MstItem
     {
        // Excel Import Item
        public static string ExcelImportAllData(string parExcelRowDatas, string companyid, string RequestID)
        {
            // Any exception from any row is caught below and turned into the returned error text.
            // That includes a row with fewer than sixteen cells and a number that fails to parse.
            // The loop stops at that row, and rows already submitted are not rolled back.
            try
            {
                // db1 holds items, units, prices, barcodes, conversions and clinic types, while
                // db1_hr is used only for generics, so each context needs its own SubmitChanges
                // call.
                LINQ_MasterDataContext db1 = new LINQ_MasterDataContext();
                LINQ_EMRDataContext db1_hr = new LINQ_EMRDataContext();
                // Never assigned after this, so a run that reaches the end returns an empty
                // string.
                string strError = "";
                List<EMR_Item> newItemList = new List<EMR_Item>();
                List<EMR_Generic> newEMR_GenericsList = new List<EMR_Generic>();
                // Each '^'-separated segment becomes one row; an empty input still yields one
                // empty row, whose single cell makes the lookup at column 2 throw an index error
                // that ends up as the returned error text.
                string[] allRows = parExcelRowDatas.Split('^');
                // Holds, across rows, the unit id of the last row with a quantity that did not add
                // a conversion, and serves as the target unit when a later row does add one; it
                // starts empty, so a conversion inserted before any such row gets an empty target.
                string lastUnitId = "";
                #region  Get  IDs
                foreach (var rowData in allRows)
                {
                    int columnIndex_forItemCode = 0;
                    // Cells are addressed by the fixed indexes set around this line, so a row
                    // needs at least sixteen '~'-separated cells, from the code at 0 to the
                    // workers clinic flag at 15.
                    var IDsData = (from p in rowData.Split('~') select p).ToArray();
                    int columnIndex_forItemName = 1;
                    int columnIndex_forGenericName = 2;
                    int columnIndex_forItemUnit = 3;
                    int columnIndex_forItemShowSequesnce = 4;
                    int columnIndex_forItemQty = 5;
                    int columnIndex_forItemPrice = 6;
                    int columnIndex_forItemBarcode = 7;
                    int columnIndex_forShortCode = 8;
                    int columnIndex_forItemNameSuffix = 9;
                    int columnIndex_forSSBClinic = 10;
                    int columnIndex_forFeeClinic = 11;
                    int columnIndex_forCapitation = 12;
                    int columnIndex_forMMU = 13;
                    int columnIndex_forEnterpriseClinic = 14;
                    int columnIndex_forWorkersClinic = 15;
                    // Becomes true only when the item already exists, and it decides further down
                    // whether a unit conversion is inserted for this row.
                    bool is_Gen = false;
                    var item_id = "";
                    var uint_id = "";
                    string genid = "";
                    EMR_ItemUOM exit_itemUOM;

                    // An empty generic name leaves genid empty, and a new item is then saved with
                    // an empty GenericID.
                    if (IDsData[columnIndex_forGenericName] != "")
                    {
                        // Only active generics with exactly this name match, so an inactive
                        // generic of the same name is ignored and a new one is created.
                        var exit_gen = (from c in db1_hr.EMR_Generics where c.GenericName == IDsData[columnIndex_forGenericName] && c.Active == true select c).FirstOrDefault();
                        if (exit_gen == null)
                        {
                            EMR_Generic  saveGen = new EMR_Generic
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                GenericID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            // The new generic is only queued here and is committed by
                            // db1_hr.SubmitChanges at the end of the row, after which a later row
                            // naming the same generic finds it and reuses its id.
                            genid = saveGen.GenericID;

                            saveGen.ModifiedBy = RequestID;
                            saveGen.ModifiedOn = DateTime.Now;
                            saveGen.Description = "";
                            saveGen.GenericName = IDsData[columnIndex_forGenericName];

                            db1_hr.EMR_Generics.InsertOnSubmit(saveGen);
                        }
                        else
                        {
                            genid = exit_gen.GenericID;
                        }
                    }
                    #region Item

                    // An item counts as existing when an active row of the item view has the same
                    // item name and generic name as the cells; the EMR_Item itself is selected so
                    // db1 tracks it and can save the updates below.
                    var exit_item = (from c in db1.EMR_Items join view in db1.EMR_ItemVIews on c.ItemID equals view.ItemID where view.ItemName == IDsData[columnIndex_forItemName] && view.GenericName == IDsData[columnIndex_forGenericName] && view.Active == true select c).FirstOrDefault();

                    if (exit_item == null)
                    {
                        // ItemNo is requested from Controller_RunningNo with the key "Item_EMR"
                        // while the new item is built.
                        EMR_Item saveitem = new EMR_Item
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                            ItemNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("Item_EMR", RequestID)
                        };
                        // item_id is taken from the new object so the unit, price, barcode and
                        // conversion sections can link to it.
                        item_id = saveitem.ItemID;
                        decimal runtotal = 0;
                        saveitem.ModifiedBy = RequestID;
                        saveitem.ModifiedOn = DateTime.Now;
                        // The stored name appends the suffix cell in parentheses, for example name
                        // "Paracetamol" with suffix "500mg" gives "Paracetamol(500mg)"; an empty
                        // suffix still adds "()".
                        saveitem.ItemName = (IDsData[columnIndex_forItemName]) + "(" + IDsData[columnIndex_forItemNameSuffix] + ")";
                        saveitem.AlertNote = "";
                        saveitem.ItemCode = IDsData[columnIndex_forItemCode];
                        saveitem.ShortCode = IDsData[columnIndex_forShortCode];
                        // Every new item gets this fixed ItemGroupID, whatever the row holds.
                        saveitem.ItemGroupID = "c0e78196-f61b-47fc-ab38-856e4ce90d4d";
                        saveitem.GenericID = genid;
                        saveitem.Status = "Active";
                        // InventUOMID receives the raw unit label from the cell, not the ItemUOMID
                        // created in the unit section.
                        saveitem.InventUOMID = IDsData[columnIndex_forItemUnit];
                        // Convert.ToDecimal throws on an empty or non-numeric price cell, so a new
                        // item needs a price even though the price section further down skips
                        // empty prices.
                        saveitem.DefaultItemPrice = Convert.ToDecimal(IDsData[columnIndex_forItemPrice]); ;
                        saveitem.ItemType = "Brand";
                        saveitem.Remark = "";
                        saveitem.ShowSeq = "";
                        saveitem.WarningLevelQuantity = 0;

                        // A clinic flag counts only when the cell is exactly "Yes". The chosen
                        // clinic types are joined with '~' in the order SSB, fee for service,
                        // capitation, mobile unit, enterprise and workers, and the id list is
                        // built alongside the names. For example, SSB and Capitation set to "Yes"
                        // give the name "SSB Clinic~Capitation" and the two type ids joined the
                        // same way.
                        if (IDsData[columnIndex_forSSBClinic] == "Yes" )
                        {
                            // When no active clinic type has this name, s is null, so ClinicTypeID
                            // stays null while ClinicTypeName is still set.
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "SSB Clinic" select c.ClinicTypeID).FirstOrDefault();

                            saveitem.ClinicTypeName = "SSB Clinic";
                            saveitem.ClinicTypeID = s;
                        }

                        if (IDsData[columnIndex_forFeeClinic] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Fee For Service" select c.ClinicTypeID).FirstOrDefault();

                            // A null name means no earlier flag in this row was chosen, so this
                            // type starts the list; otherwise it is appended after '~'.
                            saveitem.ClinicTypeName = saveitem.ClinicTypeName == null ? "Fee For Service" : saveitem.ClinicTypeName + "~" + "Fee For Service";
                            saveitem.ClinicTypeID = saveitem.ClinicTypeID == null ? s : saveitem.ClinicTypeID + "~" + s;
                        }
                        if (IDsData[columnIndex_forCapitation] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Capitation" select c.ClinicTypeID).FirstOrDefault();

                            saveitem.ClinicTypeName = saveitem.ClinicTypeName == null ? "Capitation" : saveitem.ClinicTypeName + "~" + "Capitation";
                            saveitem.ClinicTypeID = saveitem.ClinicTypeID == null ? s : saveitem.ClinicTypeID + "~" + s;
                        }
                        if (IDsData[columnIndex_forMMU] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Mobile Medical Unit" select c.ClinicTypeID).FirstOrDefault();

                            saveitem.ClinicTypeName = saveitem.ClinicTypeName == null ? "Mobile Medical Unit" : saveitem.ClinicTypeName + "~" + "Mobile Medical Unit";
                            saveitem.ClinicTypeID = saveitem.ClinicTypeID == null ? s : saveitem.ClinicTypeID + "~" + s;
                        }

                        if (IDsData[columnIndex_forEnterpriseClinic] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Enterprise Clinic" select c.ClinicTypeID).FirstOrDefault();

                            saveitem.ClinicTypeName = saveitem.ClinicTypeName == null ? "Enterprise Clinic" : saveitem.ClinicTypeName + "~" + "Enterprise Clinic";
                            saveitem.ClinicTypeID = saveitem.ClinicTypeID == null ? s : saveitem.ClinicTypeID + "~" + s;
                        }
                        if (IDsData[columnIndex_forWorkersClinic] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "\"Workers' Hospital" select c.ClinicTypeID).FirstOrDefault();

                            saveitem.ClinicTypeName = saveitem.ClinicTypeName == null ? "Workers' Hospital" : saveitem.ClinicTypeName + "~" + "Workers' Hospital";
                            saveitem.ClinicTypeID = saveitem.ClinicTypeID == null ? s : saveitem.ClinicTypeID + "~" + s;
                        }

                        // The item is submitted here, before its unit, price, barcode and
                        // conversion rows, which reference item_id and are committed at the end of
                        // the row.
                        db1.EMR_Items.InsertOnSubmit(saveitem);
                        db1.SubmitChanges();
                    }
                    else {
                        // For an existing item, the clinic flags only add types the item lacks and
                        // the price is overwritten; code, short code, generic and name keep their
                        // stored values.
                        item_id = exit_item.ItemID;
                        is_Gen = true;

                        if (IDsData[columnIndex_forSSBClinic] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "SSB Clinic" select c.ClinicTypeID).FirstOrDefault();

                            // This check queries the database, so it sees the clinic list as last
                            // submitted, not types appended earlier in this same row. Contains is
                            // a substring match on the stored names.
                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("SSB Clinic") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {
                                // This branch assigns rather than appends, so when SSB Clinic is
                                // missing, any clinic types already stored on the item are
                                // replaced by SSB Clinic alone.
                                exit_item.ClinicTypeName = "SSB Clinic";
                                exit_item.ClinicTypeID = s;
                            }
                        }

                        if (IDsData[columnIndex_forFeeClinic] == "Yes" )
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Fee For Service" select c.ClinicTypeID).FirstOrDefault();

                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("Fee For Service") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {
                                // Appends after '~' when a list already exists, for example a
                                // stored "SSB Clinic" becomes "SSB Clinic~Fee For Service", and
                                // the type id is appended to ClinicTypeID the same way.
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Fee For Service" : exit_item.ClinicTypeName + "~" + "Fee For Service";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? s : exit_item.ClinicTypeID + "~" + s;
                            }
                        }
                        if (IDsData[columnIndex_forCapitation] == "Yes" )
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Capitation" select c.ClinicTypeID).FirstOrDefault();

                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("Capitation") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Capitation" : exit_item.ClinicTypeName + "~" + "Capitation";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? s : exit_item.ClinicTypeID + "~" + s;
                            }
                        }
                        if (IDsData[columnIndex_forMMU] == "Yes")
                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Mobile Medical Unit" select c.ClinicTypeID).FirstOrDefault();

                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("Mobile Medical Unit") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Mobile Medical Unit" : exit_item.ClinicTypeName + "~" + "Mobile Medical Unit";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? s : exit_item.ClinicTypeID + "~" + s;
                            }
                        }
                        if (IDsData[columnIndex_forEnterpriseClinic] == "Yes")

                        {
                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "Enterprise Clinic" select c.ClinicTypeID).FirstOrDefault();

                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("Enterprise Clinic") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Enterprise Clinic" : exit_item.ClinicTypeName + "~" + "Enterprise Clinic";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? s : exit_item.ClinicTypeID + "~" + s;
                            }
                        }
                        if (IDsData[columnIndex_forWorkersClinic] == "Yes")

                        {

                            var s = (from c in db1.Mst_ClinicTypes where c.Active == true && c.ClinicTypeName == "\"Workers' Hospital" select c.ClinicTypeID).FirstOrDefault();

                            var exit_item1 = (from c in db1.EMR_Items where c.Active == true && c.ItemID == exit_item.ItemID && c.ClinicTypeName.Contains("Workers' Hospital") select c).FirstOrDefault();

                            if (exit_item1 == null)
                            {

                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Workers' Hospital" : exit_item.ClinicTypeName + "~" + "Workers' Hospital";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? s : exit_item.ClinicTypeID + "~" + s;
                            }
                        }

                        // The price is written for every existing item that appears in the import,
                        // and an empty price cell throws here just as it does for a new item.
                        exit_item.DefaultItemPrice = Convert.ToDecimal(IDsData[columnIndex_forItemPrice]);
                        exit_item.ModifiedOn = DateTime.Now;
                        exit_item.ModifiedBy = RequestID;
                        exit_item.LastAction = Guid.NewGuid().ToString();

                        // Commits the clinic and price changes to the existing item before the
                        // unit section runs.
                        db1.SubmitChanges();
                    }
                    #endregion
                    #region Unit
                    // A unit is matched by item and exact label among active units, so a new label
                    // for the same item creates another unit row.
                    exit_itemUOM = (from c in db1.EMR_ItemUOMs where c.ItemID == item_id && c.UomLabel == IDsData[columnIndex_forItemUnit] && c.Active == true select c).FirstOrDefault();

                    if (exit_itemUOM == null)
                    {
                        EMR_ItemUOM saveItemunit = new EMR_ItemUOM()
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemUOMID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        // uint_id is known before the insert is committed, which lets the price,
                        // barcode and conversion rows below point at this unit within the same
                        // submit.
                        uint_id = saveItemunit.ItemUOMID;
                        saveItemunit.ModifiedBy = RequestID;
                        saveItemunit.ModifiedOn = DateTime.Now;
                        saveItemunit.ItemID = item_id;
                        saveItemunit.UomLabel = IDsData[columnIndex_forItemUnit];
                        // The show sequence cell must be numeric; Convert.ToDecimal throws on an
                        // empty cell, which ends the import with an error.
                        saveItemunit.ShowSeq = Convert.ToDecimal(IDsData[columnIndex_forItemShowSequesnce]);
                        saveItemunit.Status = "";
                        db1.EMR_ItemUOMs.InsertOnSubmit(saveItemunit);
                    }
                    else
                    {
                        uint_id = exit_itemUOM.ItemUOMID;
                        exit_itemUOM.ModifiedBy = RequestID;
                        exit_itemUOM.ModifiedOn = DateTime.Now;
                        // ItemID and UomLabel are reassigned the values they were matched on, so
                        // only ShowSeq, Status and the audit fields actually change.
                        exit_itemUOM.ItemID = item_id;
                        exit_itemUOM.UomLabel = IDsData[columnIndex_forItemUnit];
                        exit_itemUOM.ShowSeq = Convert.ToDecimal(IDsData[columnIndex_forItemShowSequesnce]);
                        exit_itemUOM.Status = "";

                    }
                    #endregion

                    #region Price
                    // Only one active price is kept per item and unit: an existing price is
                    // overwritten, and an empty price cell leaves prices untouched.
                    if (IDsData[columnIndex_forItemPrice] != "")
                    {
                        // Convert.ToDecimal throws on a price that cannot be parsed, so by the
                        // time TryParse runs below, the text is known to parse and Decpurc equals
                        // price.
                        decimal price = Convert.ToDecimal(IDsData[columnIndex_forItemPrice]);
                        decimal Decpurc;
                        var exit_itemPrice = (from c in db1.EMR_ItemPrices where c.ItemID == item_id && c.UnitID == uint_id && c.Active == true select c).FirstOrDefault();
                        if (exit_itemPrice == null)
                        {
                            EMR_ItemPrice saveItemPrice = new EMR_ItemPrice
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                ItemPriceID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };


                            decimal.TryParse(IDsData[columnIndex_forItemPrice], out Decpurc);
                            saveItemPrice.ModifiedBy = RequestID;
                            saveItemPrice.ModifiedOn = DateTime.Now;
                            saveItemPrice.ItemID = item_id;
                            saveItemPrice.UnitID = uint_id;
                            saveItemPrice.Price = Decpurc;
                            db1.EMR_ItemPrices.InsertOnSubmit(saveItemPrice);
                        }
                        else
                        {
                            decimal.TryParse(IDsData[columnIndex_forItemPrice], out Decpurc);
                            exit_itemPrice.ModifiedBy = RequestID;
                            exit_itemPrice.ModifiedOn = DateTime.Now;
                            exit_itemPrice.ItemID = item_id;
                            exit_itemPrice.UnitID = uint_id;
                            exit_itemPrice.Price = Decpurc;
                        }
                    }
                    #endregion
                    #region Barcode
                    // A barcode is matched by item, unit and barcode text, so a different barcode
                    // for the same unit adds a second barcode row rather than replacing the first.
                    if (IDsData[columnIndex_forItemBarcode] != "")
                    {
                        var exit_itemBarcode = (from c in db1.EMR_ItemBarcodes where c.ItemID == item_id && c.UOMID == uint_id && c.BarcodeNo == IDsData[columnIndex_forItemBarcode] && c.Active == true select c).FirstOrDefault();
                        if (exit_itemBarcode == null)
                        {
                            EMR_ItemBarcode saveBarcode = new EMR_ItemBarcode
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                ItemBarcodeID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            saveBarcode.ModifiedBy = RequestID;
                            saveBarcode.ModifiedOn = DateTime.Now;
                            saveBarcode.ItemID = item_id;
                            saveBarcode.BarcodeNo = IDsData[columnIndex_forItemBarcode];
                            saveBarcode.UOMID = uint_id;
                            saveBarcode.Remark = "";
                            saveBarcode.Status = "";
                            db1.EMR_ItemBarcodes.InsertOnSubmit(saveBarcode);
                        }
                        else
                        {
                            exit_itemBarcode.ModifiedBy = RequestID;
                            exit_itemBarcode.ModifiedOn = DateTime.Now;
                            exit_itemBarcode.ItemID = item_id;
                            exit_itemBarcode.BarcodeNo = IDsData[columnIndex_forItemBarcode];
                            exit_itemBarcode.UOMID = uint_id;
                            exit_itemBarcode.Remark = "";
                            exit_itemBarcode.Status = "";
                        }
                    }
                    #endregion
                    #region ItemUOMConversion
                    // An empty quantity cell skips this section and leaves lastUnitId unchanged.
                    if (IDsData[columnIndex_forItemQty] != "")
                    {
                        var exit_conv = (from c in db1.EMR_ItemUOMConversions where c.ItemID == item_id && c.FromUOM == uint_id && c.Active == true select c).FirstOrDefault();
                        // A conversion is inserted only for an existing item whose unit has none
                        // yet, from this row's unit to lastUnitId, with the quantity as the
                        // factor. For example, row one creates item X with unit Box and quantity
                        // 1, takes the else branch, and sets lastUnitId to Box's id. Row two names
                        // X again with unit Strip and quantity 10; X now exists, so a conversion
                        // from Strip to Box with factor 10 is added.
                        if (is_Gen == true && exit_conv == null)
                        {
                            EMR_ItemUOMConversion saveitemStore = new EMR_ItemUOMConversion()
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                ItemUOMCovID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            saveitemStore.ModifiedBy = RequestID;
                            saveitemStore.ModifiedOn = DateTime.Now;
                            saveitemStore.LastAction = Guid.NewGuid().ToString();
                            saveitemStore.ItemID = item_id;
                            saveitemStore.Name = "";
                            saveitemStore.FromUOM = uint_id;
                            saveitemStore.ToUOM = lastUnitId;
                            saveitemStore.Conversion = Convert.ToDecimal(IDsData[columnIndex_forItemQty]);
                            saveitemStore.ShowSeq = 0;
                            saveitemStore.Status = "Active";

                            db1.EMR_ItemUOMConversions.InsertOnSubmit(saveitemStore);
                        }
                        else
                        {
                            // Reached for new items and for units that already have a conversion;
                            // in both cases this row's unit becomes the target for the next
                            // conversion inserted.
                            lastUnitId = uint_id;
                        }
                    }
                    #endregion
                    // Commits the row's unit, price, barcode and conversion changes, then the
                    // generic queued on the other context; if the second call fails, the first
                    // stays committed.
                    db1.SubmitChanges();
                    db1_hr.SubmitChanges();

                }
                #endregion

                // Reached only after every row has been submitted.
                return strError;
            }
            catch (Exception e)
            {
                // Only the message is returned, and the exception type and stack trace are
                // dropped; rows before the failing one remain in the database.
                return "Error : " + e.Message;
            }
        }
    }
}
