/*
 * Imports a batch of drug rows passed in as one delimited string. For each row it creates or
 * updates four records in turn: a generic, an item tied to a clinic station, the item's unit of
 * measure and that unit's price. Each record keys on the IDs chosen in the step before it.
 * Generics and stations go through the EMR data context, while items, units, prices and the item
 * view go through the master context. Both contexts are submitted at the end of each row, so an
 * exception leaves earlier rows saved and returns "Error : " plus the message; a full run returns
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq.SqlClient;
using BRARETRO.Controllers;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// RequestID is stamped as CreatedBy or ModifiedBy on every generic, item, unit and price
        /// written by the import.
        /// </summary>
        public static string ExcelImportCapDrugAllData(string parExcelRowDatas, string companyid, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext dbMas = new LINQ_MasterDataContext();
                LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

                string error = "";
                var itemGen = new List<EMR_Generic>();
                var item = new List<EMR_Item>();

                // Rows are separated by '^' and cells by '~'. A row with fewer than nine cells,
                // including an empty one from a trailing '^', throws IndexOutOfRangeException,
                // which the catch turns into the error string.
                string[] arrExcelRow = parExcelRowDatas.Split('^');
                string message = "";
                foreach (string bt in arrExcelRow)
                {
                    var model = new bce();
                    model.excelData = bt.Split('~');
                    int num = 0;
                    // Cells are read by fixed position: 0 is the item name base, 1 the generic
                    // name, 2 the unit label, 3 the unit sequence, 4 the cost, 5 the short code, 6
                    // the text appended to the name, 7 the station name and 8 the "Yes" dosage
                    // flag.
                    model.columnIndex_forGenericName = 1;
                    model.columnIndex_forItemUnit = 2;
                    int numpr = 3;
                    int numcost = 4;
                    int numcon = 5;
                    int numRetail = 6;
                    model.columnIndex_forClinicName = 7;
                    int operator3 = 8;
                    model.item_id = "";
                    model.unit_id = "";
                    // If the generic cell is empty, gen_id stays "" and the new item gets an empty
                    // GenericID.
                    var gen_id = "";


                    #region new Generic
                    if (model.excelData[model.columnIndex_forGenericName] != "")
                    {
                        // Only active generics match. This query reads the database, so it finds
                        // generics from earlier rows only because each row is submitted when it
                        // ends.
                        var dataGen = (from c1 in dbEMR.EMR_Generics
                                       where c1.GenericName == model.excelData[model.columnIndex_forGenericName] && c1.Active == true
                                       select c1).FirstOrDefault();
                        if (dataGen == null)
                        {
                            // The new generic is only queued on dbEMR and is written at the
                            // end-of-row submit.
                            var gen = new EMR_Generic()
                            {

                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                GenericID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString(),
                            };
                            gen_id = gen.GenericID;
                            gen.ModifiedBy = RequestID;
                            gen.ModifiedOn = DateTime.Now;
                            gen.Description = "";
                            gen.GenericName = model.excelData[model.columnIndex_forGenericName];
                            dbEMR.EMR_Generics.InsertOnSubmit(gen);

                        }
                        else
                        {
                            gen_id = dataGen.GenericID;
                        }
                    }
                    #endregion

                    #region new item
                    // An existing item is found by generic name plus station name through the item
                    // view, so the same generic in two clinics yields two items. The view reads
                    // the database, so only submitted items are found.
                    EMR_Item dataItem = (from c1 in dbMas.EMR_Items
                                         join view in dbMas.EMR_ItemVIews
                                         on c1.ItemID equals view.ItemID
                                         where view.GenericName == model.excelData[model.columnIndex_forGenericName]
                                         && view.StationName == model.excelData[model.columnIndex_forClinicName]
                                         && view.Active == true
                                         select c1).FirstOrDefault();

                    // If no station name matches, clinic is null. The first access to clinic then
                    // throws NullReferenceException, which is handled by the catch.
                    var clinic = (from c1 in dbEMR.EMR_StationViews
                                  where c1.StationName == model.excelData[model.columnIndex_forClinicName]
                                  select c1).FirstOrDefault();

                    if (dataItem == null)
                    {
                        // A new running number is drawn only when an item is created, never for
                        // updates.
                        var item2 = new EMR_Item()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                            ItemNo = Controller_RunningNo.GetNewRunningCode("Item_EMR", RequestID),
                        };
                        model.item_id = item2.ItemID;

                        decimal unitPrice = 0;
                        item2.ModifiedBy = RequestID;
                        item2.ModifiedOn = DateTime.Now;
                        // For example, cells "Amox 250" and "Cap" give the name "Amox 250(Cap)".
                        item2.ItemName = (model.excelData[num]) + "(" + (model.excelData[numRetail]) + ")";
                        item2.AlertNote = "";
                        item2.ItemCode = "";
                        item2.ShortCode = model.excelData[numcon];
                        // Every new item gets this same fixed group ID.
                        item2.ItemGroupID = "c0e78196-f61b-47fc-ab38-856e4ce90d4d";
                        item2.GenericID = gen_id;
                        item2.Status = "Active";
                        item2.InventUOMID = model.excelData[model.columnIndex_forItemUnit];

                        // Convert.ToDecimal parses with the current culture and throws
                        // FormatException on an empty or non-numeric cost cell, which ends the
                        // import through the catch.
                        item2.DefaultItemPrice = Convert.ToDecimal(model.excelData[numcost]);

                        item2.ItemType = "Brand";
                        item2.Remark = "";
                        item2.ShowSeq = "";
                        item2.WarningLevelQuantity = 0;
                        item2.ClinicID = clinic.StationID;
                        item2.ClinicTypeName = clinic.ClinicTypeName;
                        item2.ClinicTypeID = clinic.ClinicTypeID;
                        // The match is exact and case-sensitive: "yes" or "Y" leave the flag
                        // false.
                        if (model.excelData[operator3] == "Yes") item2.IsNotUsedDosage = true;
                        else item2.IsNotUsedDosage = false;
                        dbMas.EMR_Items.InsertOnSubmit(item2);
                        // The new item is written at once, separately from the unit and price
                        // rows, which are submitted when the row ends.
                        dbMas.SubmitChanges();

                    }
                    else
                    {
                        // For an existing item, only the clinic fields, default price and audit
                        // fields are refreshed. Its name, short code, unit, generic and dosage
                        // flag are kept.
                        model.item_id = dataItem.ItemID;
                        dataItem.ClinicID = clinic.StationID;
                        dataItem.ClinicTypeName = clinic.ClinicTypeName;
                        dataItem.ClinicTypeID = clinic.ClinicTypeID;
                        dataItem.DefaultItemPrice = Convert.ToDecimal(model.excelData[numcost]);
                        dataItem.ModifiedOn = DateTime.Now;
                        dataItem.ModifiedBy = RequestID;
                        dataItem.LastAction = Guid.NewGuid().ToString();
                        dbMas.SubmitChanges();
                    }
                    #endregion

                    #region ItemUOM

                    // Units are keyed by item and label, so a different label in the sheet adds
                    // another unit instead of renaming the existing one.
                    EMR_ItemUOM dataUnit = (from c1 in dbMas.EMR_ItemUOMs
                                            where c1.ItemID == model.item_id && c1.UomLabel == model.excelData[model.columnIndex_forItemUnit] && c1.Active == true
                                            select c1).FirstOrDefault();
                    if (dataUnit == null)
                    {
                        var unt = new EMR_ItemUOM()
                        {

                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemUOMID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        // unit_id must be set here because the price lookup below keys on both
                        // item_id and unit_id.
                        model.unit_id = unt.ItemUOMID;
                        unt.ModifiedBy = RequestID;
                        unt.ModifiedOn = DateTime.Now;
                        unt.ItemID = model.item_id;
                        unt.UomLabel = model.excelData[model.columnIndex_forItemUnit];
                        // The sequence cell must be numeric; an empty cell throws FormatException.
                        unt.ShowSeq = Convert.ToDecimal(model.excelData[numpr]);
                        unt.Status = "";
                        dbMas.EMR_ItemUOMs.InsertOnSubmit(unt);
                    }
                    else
                    {
                        model.unit_id = dataUnit.ItemUOMID;
                        dataUnit.ModifiedBy = RequestID;
                        dataUnit.ModifiedOn = DateTime.Now;
                        // ItemID and the label are set to the values they were matched on, so in
                        // effect only ShowSeq, Status and the audit fields change.
                        dataUnit.ItemID = model.item_id;
                        dataUnit.UomLabel = model.excelData[model.columnIndex_forItemUnit];
                        dataUnit.ShowSeq = Convert.ToDecimal(model.excelData[numpr]);
                        dataUnit.Status = "";
                    }
                    #endregion

                    #region ItemPrice

                    // A price row is written only when the cost cell is non-empty.
                    if (model.excelData[numcost] != "")
                    {
                        decimal _dlinePrice = Convert.ToDecimal(model.excelData[numcost]);

                        decimal wordThisLinky_Price = 0;
                        // A unit created in this row is still pending, so no price matches it and
                        // a new price row is inserted.
                        EMR_ItemPrice dataPrice = (from c1 in dbMas.EMR_ItemPrices
                                                   where c1.ItemID == model.item_id && c1.UnitID == model.unit_id && c1.Active == true
                                                   select c1).FirstOrDefault();
                        if (dataPrice == null)
                        {
                            var prc = new EMR_ItemPrice()
                            {

                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                ItemPriceID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString(),
                            };
                            // If the cell does not parse, TryParse leaves the price at 0.
                            decimal.TryParse(model.excelData[numcost], out wordThisLinky_Price);
                            prc.ModifiedBy = RequestID;
                            prc.ModifiedOn = DateTime.Now;
                            prc.ItemID = model.item_id;
                            prc.UnitID = model.unit_id;
                            prc.Price = wordThisLinky_Price;
                            dbMas.EMR_ItemPrices.InsertOnSubmit(prc);
                        }
                        else
                        {
                            decimal.TryParse(model.excelData[numcost], out wordThisLinky_Price);
                            dataPrice.ModifiedBy = RequestID;
                            dataPrice.ModifiedOn = DateTime.Now;
                            dataPrice.ItemID = model.item_id;
                            dataPrice.UnitID = model.unit_id;
                            dataPrice.Price = wordThisLinky_Price;
                        }
                    }
                    #endregion
                    // Submitting per row lets later rows' database lookups see this row's generic,
                    // item, unit and price. The master data is written before the EMR data.
                    dbMas.SubmitChanges();
                    dbEMR.SubmitChanges();
                }
                return error;
            }
            catch (Exception ex)
            {
                // Rows before the failing one stay committed. The failing row itself may be partly
                // saved, because a new item is submitted before its unit and price.
                return "Error : " + ex.Message;
            }
        }
    }
}
