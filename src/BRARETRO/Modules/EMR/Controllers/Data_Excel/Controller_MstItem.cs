/*
 * Imports service items from spreadsheet text into the EMR item master. The text is split into
 * rows on '^' and cells on '~'. Each row finds an active item by service code and category, then
 * either inserts a new service item or merges the row's "Yes" clinic-type flags into the existing
 * one. Either way, the row's price is stored on the item, on a "Time" unit of measure, and on a
 * price row for that unit. All work goes through one LINQ to SQL context, so changes submitted per
 * row and the final submit share the same tracked objects.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data.Linq;
using System.Linq.Expressions;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// Expects parExcelRowDatas as rows joined by '^', each row holding cells joined by '~' in
        /// the fixed column order set below. RequestID is stamped as creator or modifier on every
        /// record written. It is also handed to the running-code generator. The method returns an
        /// empty string when every row succeeds, or "Error : " plus the exception message for the
        /// first failure.
        /// </summary>
        public static string ExcelImportAllServiceData(string parExcelRowDatas, string companyid, string RequestID)
        {
            // Any exception from any row lands in the single catch. Rows whose SubmitChanges
            // already ran stay saved, and the remaining rows are never read.
            try
            {
                // The whole batch uses this one data context, so entities inserted or edited in
                // earlier rows stay tracked until the next SubmitChanges writes them.
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                LINQ_EMRDataContext emrdb = new LINQ_EMRDataContext();
                // Nothing assigns to this afterwards, so a full success returns "".
                string results = "";
                // A trailing '^' leaves an empty final segment, which splits into a single empty
                // cell; indexing it by column position then throws and ends the import.
                string[] excelRows = parExcelRowDatas.Split('^');
                foreach (var excelRow in excelRows)
                {
                    // Cells are found by fixed position only; no header row is read, so a header
                    // line in the input is handled like data.
                    string[] excelData = excelRow.Split('~');
                    // Columns 3 to 9 are clinic-type flags that count only when the cell is
                    // exactly "Yes" (case-sensitive); columns 0, 1, 2, 10 and 11 are category,
                    // name, service code, price and remark.
                    int columnIndex_forCategory = 0;
                    int columnIndex_forItemName = 1;
                    int columnIndex_forServiceCode = 2;
                    int columnIndex_forSSBClinic = 3;
                    int columnIndex_forFee4Service = 4;
                    int columnIndex_forCapitation = 5;
                    int columnIndex_forMobileMedicalUnit = 6;
                    int columnIndex_ForEnterpriseClinic = 7;
                    int columnIndex_forWorkersHospital = 8;
                    int columnIndex_forLab = 9;
                    int columnIndexForPrice = 10;
                    int columnIndexForRemark = 11;

                    bool IsItemExit = false;

                    string service_item_id = "";
                    string unit_id = "";

                    // Matches an active item view row on both service code and category name, so
                    // the same code under another category counts as a different item.
                    var exit_item = (from c in db.EMR_Items
                                     join view in db.EMR_ItemVIews
                                     on c.ItemID equals view.ItemID
                                     where view.ItemNo == excelData[columnIndex_forServiceCode]
                                     && view.ItemGroupName == excelData[columnIndex_forCategory]
                                     && view.Active == true
                                     select c).FirstOrDefault();

                    // Resolves the category text to an active item group ID, or null when no
                    // active group has that name; only new items use it.
                    string itemGroup = (from c in db.Mst_ItemGroups
                                        where c.Active == true && c.ItemGroupName == excelData[columnIndex_forCategory]
                                        select c.ItemGroupID).FirstOrDefault();

                    // A missing match leads to an insert, and an existing match leads to an edit
                    // that adds clinic types and updates price and audit fields.
                    if (exit_item == null)
                    {
                        //ADD ITEM
                        var maxid = Controller_RunningNo.GetNewRunningCode("Item_EMR", RequestID);

                        // The new item's number comes from Controller_RunningNo under "Item_EMR",
                        // not from the service-code cell used for matching. A later import of the
                        // same row therefore looks up a code that may differ from the stored
                        // ItemNo. The price cell is parsed with the current culture here, so an
                        // empty or non-numeric price throws before the later empty-price check.
                        EMR_Item u = new EMR_Item
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            ModifiedBy = RequestID,
                            ModifiedOn = DateTime.Now,
                            Active = true,
                            ItemID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                            ItemNo = maxid,
                            ItemName = excelData[columnIndex_forItemName],
                            ItemGroupID = itemGroup,
                            GenericID = "",
                            Status = "Active",
                            ItemType = "Service",
                            InventUOMID = "",
                            DefaultItemPrice = Convert.ToDecimal(excelData[columnIndexForPrice]),
                            Remark = excelData[columnIndexForRemark]
                        };

                        // Kept so the unit and price steps after the insert/edit branch can link
                        // to whichever item this row resolved to.
                        service_item_id = u.ItemID;

                        //start current excel row pay type = SSB Clinic
                        if (excelData[columnIndex_forSSBClinic] == "Yes")
                        {
                            // SSB Clinic is checked first and assigns the fields directly; each
                            // later "Yes" flag appends to what is already there.
                            string clinicid_ssbclinic =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "SSB Clinic"
                                    select c.ClinicTypeID).FirstOrDefault();
                            u.ClinicTypeName = "SSB Clinic";
                            u.ClinicTypeID = clinicid_ssbclinic;
                        }
                        
                        

                        //current excel row pay type = Fee For Service
                        if (excelData[columnIndex_forFee4Service] == "Yes")
                        {

                            // Each clinic-type lookup returns null when no active clinic type has
                            // that exact name.
                            string clinicid_fee4s =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Fee For Service"
                                    select c.ClinicTypeID).FirstOrDefault();
                            // Names and IDs are built as parallel '~'-joined lists in column
                            // order. For example, with only Fee For Service and Laboratory set to
                            // "Yes", the name becomes "Fee For Service~Laboratory" and the ID
                            // becomes the two matching IDs joined by '~'.
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Fee For Service" : u.ClinicTypeName + "~Fee For Service";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_fee4s : u.ClinicTypeID + "~" + clinicid_fee4s;
                        }

                        

                        //current excel row pay type = Capitation
                        if (excelData[columnIndex_forCapitation] == "Yes")
                        {

                            string clinicid_capitation =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Capitation"
                                    select c.ClinicTypeID).FirstOrDefault();
                            // Same append rule as above; the column order here fixes the position
                            // of Capitation within both lists.
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Capitation" : u.ClinicTypeName + "~Capitation";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_capitation : u.ClinicTypeID + "~" + clinicid_capitation;
                        }
                        

                        //current excel row pay type = Mobie Medical Unit
                        if (excelData[columnIndex_forMobileMedicalUnit] == "Yes")
                        {

                            string clinicid_mmu =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Mobile Medical Unit"
                                    select c.ClinicTypeID).FirstOrDefault();
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Mobile Medical Unit" : u.ClinicTypeName + "~Mobile Medical Unit";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_mmu : u.ClinicTypeID + "~" + clinicid_mmu;
                        }
                        

                        //current excel row pay type = Enterprise Clinic
                        if (excelData[columnIndex_ForEnterpriseClinic] == "Yes")
                        {

                            string clinicid_entclinic =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Enterprise Clinic"
                                    select c.ClinicTypeID).FirstOrDefault();
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Enterprise Clinic" : u.ClinicTypeName + "~Enterprise Clinic";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_entclinic : u.ClinicTypeID + "~" + clinicid_entclinic;
                        }

                        //current excel row pay type = Workers' Hospital
                        if (excelData[columnIndex_forWorkersHospital] == "Yes")
                        {

                            string clinicid_work =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Workers' Hospital"
                                    select c.ClinicTypeID).FirstOrDefault();
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Workers' Hospital" : u.ClinicTypeName + "~Workers' Hospital";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_work : u.ClinicTypeID + "~" + clinicid_work;
                        }

                        //current excel row pay type = Laboratory
                        if (excelData[columnIndex_forLab] == "Yes")
                        {

                            // Laboratory is the last flag column, so when it is set it always ends
                            // up last in both lists.
                            string clinicid_lab =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true && c.ClinicTypeName == "Laboratory"
                                    select c.ClinicTypeID).FirstOrDefault();
                            u.ClinicTypeName = u.ClinicTypeName == null ? "Laboratory" : u.ClinicTypeName + "~Laboratory";
                            u.ClinicTypeID = u.ClinicTypeID == null ? clinicid_lab : u.ClinicTypeID + "~" + clinicid_lab;
                        }

                        // InsertOnSubmit only queues the item; SubmitChanges then writes it. It
                        // also writes any unit or price still pending from the previous row.
                        db.EMR_Items.InsertOnSubmit(u);
                        // Committing here means the item exists in the database before the unit
                        // query below filters on its ItemID.
                        db.SubmitChanges();
                    }
                    else
                    {
                        //EDIT ITEM
                        service_item_id = exit_item.ItemID;
                        // An existing item keeps its ItemID, ItemNo, name, group and remark; the
                        // row's name and remark cells are not applied on this path.
                        IsItemExit = true;

                        //start current excel row pay type = SSB Clinic
                        if (excelData[columnIndex_forSSBClinic] == "Yes")
                        {

                            // The lookup repeats for every "Yes" flag on every row, so a large
                            // import issues one clinic-type query per flag.
                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "SSB Clinic"
                                    select c.ClinicTypeID).FirstOrDefault();

                            // The check reads the stored row from the database, not the in-memory
                            // exit_item. Appends made earlier in this same row are therefore not
                            // seen, but each flag uses a different name, so one row adds a name at
                            // most once. Contains becomes a substring match in SQL.
                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("SSB Clinic")
                                                          select c).FirstOrDefault() != null;

                            // Clinic types are only added on edit. A "No" cell never removes a
                            // type the item already has.
                            if (!IsClinicTypeNameExit)
                            {
                                // For SSB Clinic, an empty stored value counts the same as null,
                                // so the list starts fresh instead of getting a leading '~'.
                                exit_item.ClinicTypeName = string.IsNullOrEmpty(exit_item.ClinicTypeName) ? "SSB Clinic" : exit_item.ClinicTypeName + "~SSB Clinic";
                                exit_item.ClinicTypeID = string.IsNullOrEmpty(exit_item.ClinicTypeID) ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }

                        }
                        //end current excel row pay type = SSB Clinic

                        //current excel row pay type = Fee For Service
                        if (excelData[columnIndex_forFee4Service] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Fee For Service"
                                    select c.ClinicTypeID).FirstOrDefault();

                            // The same database substring test guards each remaining flag before
                            // appending.
                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Fee For Service")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                // Unlike the SSB branch, this tests only for null, so an empty
                                // stored string is extended as "~Fee For Service".
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Fee For Service" : exit_item.ClinicTypeName + "~Fee For Service";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }

                        }
                        //end current excel row pay type = Fee For Service

                        //current excel row pay type = Capitation
                        if (excelData[columnIndex_forCapitation] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Capitation"
                                    select c.ClinicTypeID).FirstOrDefault();

                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Capitation")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                // Appending keeps the order the items were imported in. For
                                // example, stored "SSB Clinic" plus a Capitation flag becomes "SSB
                                // Clinic~Capitation".
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Capitation" : exit_item.ClinicTypeName + "~Capitation";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }
                        }
                        //end current excel row pay type = Capitation

                        //current excel row pay type = Mobie Medical Unit
                        if (excelData[columnIndex_forMobileMedicalUnit] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Mobile Medical Unit"
                                    select c.ClinicTypeID).FirstOrDefault();

                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Mobile Medical Unit")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Mobile Medical Unit" : exit_item.ClinicTypeName + "~Mobile Medical Unit";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }
                        }
                        //end current excel row pay type = Mobie Medical Unit

                        //current excel row pay type = Enterprise Clinic
                        if (excelData[columnIndex_ForEnterpriseClinic] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Enterprise Clinic"
                                    select c.ClinicTypeID).FirstOrDefault();

                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Enterprise Clinic")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Enterprise Clinic" : exit_item.ClinicTypeName + "~Enterprise Clinic";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }
                        }
                        //end current excel row pay type = Enterprise Clinic

                        //current excel row pay type = Workers' Hospital
                        if (excelData[columnIndex_forWorkersHospital] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Workers' Hospital"
                                    select c.ClinicTypeID).FirstOrDefault();

                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Workers' Hospital")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Workers' Hospital" : exit_item.ClinicTypeName + "~Workers' Hospital";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }
                        }
                        //end current excel row pay type = Workers' Hospital

                        //current excel row pay type = Laboratory
                        if (excelData[columnIndex_forLab] == "Yes")
                        {

                            string clinicid =
                                (from c in db.Mst_ClinicTypes
                                    where c.Active == true
                                          && c.ClinicTypeName == "Laboratory"
                                    select c.ClinicTypeID).FirstOrDefault();

                            bool IsClinicTypeNameExit = (from c in db.EMR_Items
                                                          where c.Active == true
                                                          && c.ItemID == exit_item.ItemID
                                                          && c.ClinicTypeName.Contains("Laboratory")
                                                          select c).FirstOrDefault() != null;

                            if (!IsClinicTypeNameExit)
                            {
                                exit_item.ClinicTypeName = exit_item.ClinicTypeName == null ? "Laboratory" : exit_item.ClinicTypeName + "~Laboratory";
                                exit_item.ClinicTypeID = exit_item.ClinicTypeID == null ? clinicid : exit_item.ClinicTypeID + "~" + clinicid;
                            }
                        }
                        //end current excel row pay type = Laboratory

                        exit_item.DefaultItemPrice = Convert.ToDecimal(excelData[columnIndexForPrice]);
                        // Only price, clinic types, and these audit fields change on edit.
                        // LastAction gets a fresh GUID on every write.
                        exit_item.ModifiedOn = DateTime.Now;
                        exit_item.ModifiedBy = RequestID;
                        exit_item.LastAction = Guid.NewGuid().ToString();


                        // Writes the edited item, plus any unit or price still pending from the
                        // previous row.
                        db.SubmitChanges();
                    }

                    //footer
                    //Attach New Unit->Time Router
                    var exit_unit = (from c in db.EMR_ItemUOMs
                                     where c.ItemID == service_item_id && c.UomLabel == "Time" && c.Active == true
                                     select c).FirstOrDefault();

                    // Each item keeps a single active unit labelled "Time"; a new one is created
                    // only when none exists for this item.
                    if (exit_unit == null)
                    {
                        // The new unit is only queued here. It is saved by the next row's
                        // SubmitChanges or by the final one after the loop.
                        EMR_ItemUOM item_unit_u = new EMR_ItemUOM
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            ItemUOMID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        // unit_id carries the unit's key into the price lookup below, whether the
                        // unit is new or reused.
                        unit_id = item_unit_u.ItemUOMID;

                        item_unit_u.ModifiedBy = RequestID;
                        item_unit_u.ModifiedOn = DateTime.Now;
                        item_unit_u.ItemID = service_item_id;
                        item_unit_u.UomLabel = "Time";
                        // The display sequence is fixed at 1, since "Time" is the only unit this
                        // import manages.
                        item_unit_u.ShowSeq = Convert.ToDecimal(1);

                        item_unit_u.Status = "";
                        db.EMR_ItemUOMs.InsertOnSubmit(item_unit_u);

                    }
                    else
                    {
                        // The existing unit is reused and rewritten with the same values a new one
                        // would get, so its key and its price row stay linked.
                        unit_id = exit_unit.ItemUOMID;

                        //edit
                        exit_unit.ModifiedBy = RequestID;
                        exit_unit.ModifiedOn = DateTime.Now;
                        exit_unit.ItemID = service_item_id;
                        exit_unit.UomLabel = "Time";
                        exit_unit.ShowSeq = Convert.ToDecimal(1);

                        exit_unit.Status = "";

                    }
                    //footer->end

                    //Exit Item Price
                    if (excelData[columnIndexForPrice] != "")
                    {
                        // This value is never read; the price stored below comes from TryParse
                        // instead.
                        decimal ExcelDataPrice = Convert.ToDecimal(excelData[columnIndexForPrice]);
                        decimal exitItemResultPrice = 0;

                        // Price rows are keyed by item plus unit. A unit created in this row is
                        // not yet in the database, so the lookup finds nothing and a new price row
                        // is inserted.
                        var exit_price = (from c in db.EMR_ItemPrices
                                            where c.ItemID == service_item_id 
                                            && c.UnitID == unit_id
                                            && c.Active == true
                                            select c).FirstOrDefault();

                        // Creates the price row on first import of this item and unit pair; later
                        // imports update it in place.
                        if (exit_price == null)
                        {
                            EMR_ItemPrice item_price_u = new EMR_ItemPrice()
                            {
                                CreatedBy = RequestID,
                                CreatedOn = DateTime.Now,
                                Active = true,
                                ItemPriceID = Guid.NewGuid().ToString(),
                                LastAction = Guid.NewGuid().ToString()
                            };
                            // TryParse would leave 0 on failure, but the same text has already
                            // parsed successfully above, so the row's price is stored.
                            decimal.TryParse(excelData[columnIndexForPrice], out exitItemResultPrice);

                            item_price_u.ModifiedBy = RequestID;
                            item_price_u.ModifiedOn = DateTime.Now;
                            item_price_u.ItemID = service_item_id;
                            item_price_u.UnitID = unit_id;
                            item_price_u.Price = exitItemResultPrice;

                            db.EMR_ItemPrices.InsertOnSubmit(item_price_u);

                        }
                        else
                        {
                            // Re-imports overwrite the stored price with the latest sheet value
                            // rather than keeping a history.
                            decimal.TryParse(excelData[columnIndexForPrice], out exitItemResultPrice);
                            //edit
                            exit_price.ModifiedBy = RequestID;
                            exit_price.ModifiedOn = DateTime.Now;
                            exit_price.ItemID = service_item_id;
                            exit_price.UnitID = unit_id;
                            exit_price.Price = exitItemResultPrice;

                        }
                    }
                    //Exit Item Price->End

                }
                // Saves the last row's pending unit and price changes, which no later per-row
                // SubmitChanges would otherwise write.
                db.SubmitChanges();

                // Reached only when every row completed, and still "" at this point.
                return results;
            }
            catch (Exception ex)
            {
                // The caller gets the message text instead of an exception. Rows submitted before
                // the failure stay in the database.
                return "Error : " + ex.Message;
            }

        }
    }
}
