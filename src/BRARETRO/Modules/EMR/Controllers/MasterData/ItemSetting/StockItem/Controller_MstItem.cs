/*
 * Builds a JSON array string of active "Brand" items that are not linked to a primary item, after
 * checking that the caller has read access. An optional search term narrows the items by matching
 * part of several fields. The caller's clinic types then decide which items are kept. If the first
 * clinic type is "HO Medical Officer", every matched item is returned. Otherwise an item is kept
 * only when its tilde-separated ClinicTypeID shares at least one entry with the caller's clinic
 * types. Each kept item is copied field by field into its own JSON object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.Text.Json;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {

        /// <summary>
        /// Returns one of two kinds of plain string: an error message starting with "Error :" when
        /// access is denied, or the serialized item array, so callers must check for that prefix
        /// before parsing.
        /// </summary>
        public static string GetAllItemDataJSONWihoutExpire(string RequestID, string searchText, string item_group_type)
        {
            // Checks the "read" right for this class's AccessProgramCode and the given RequestID
            // before any database work is done.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            BRARETRO.Modules.EMR.LINQs.LINQ_MasterDataContext DB = new BRARETRO.Modules.EMR.LINQs.LINQ_MasterDataContext();
            // The search term "ALL" turns off text matching; any other term is matched as a
            // substring against the group name, item name, generic name, short code or item number
            // as text, so "12" matches ItemNo 3120. The query runs once, when ToList is called.
            List<BRARETRO.Modules.EMR.LINQs.EMR_ItemVIew> masterItemsList = DB.EMR_ItemVIews.Where(c => c.Active == true
            && (searchText == "ALL" || c.ItemGroupName.Contains(searchText) || c.ItemName.Contains(searchText) || c.GenericName.Contains(searchText) || c.ShortCode.Contains(searchText) || c.ItemNo.ToString().Contains(searchText))
            && c.ItemType.Contains("Brand")
            && (c.PrimaryItemID == null || c.PrimaryItemID == "")

            ).ToList();

            // The caller's clinic types; they are used both to choose the branch below and to
            // match each item's ClinicTypeID.
            var Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);

            bool check = true;
            // Only the first clinic type in the list decides whether the clinic filter is skipped.
            if (Clinics[0] == "HO Medical Officer")
            {
                check = false;
            }

            // Declared dynamic so that assigning a property on each JObject below adds a JSON
            // property with that name.
            dynamic array = new JArray();

            foreach (BRARETRO.Modules.EMR.LINQs.EMR_ItemVIew masterItems in masterItemsList)
            {
                dynamic datarow = new JObject();

                if (check)
                {
                    if (masterItems.ClinicTypeID != null)
                    {
                        // For example, a ClinicTypeID of "OPD~Dental" becomes ["OPD", "Dental"],
                        // and the item is kept if Clinics contains either value. In this branch,
                        // items with a null ClinicTypeID are never added.
                        var list = masterItems.ClinicTypeID.Split('~').ToArray();
                        var isTrue = list.Any(item1 => Clinics.Any(item2 => item1 == item2));
                        if (isTrue)
                        {
                            datarow.ItemID = masterItems.ItemID;
                            datarow.ItemNo = masterItems.ItemNo;
                            datarow.ItemName = masterItems.ItemName;
                            datarow.ItemGroupID = masterItems.ItemGroupID;
                            datarow.ItemType = masterItems.ItemType;
                            datarow.GenericID = masterItems.GenericID;
                            datarow.GenericName = masterItems.GenericName;
                            datarow.ItemGroupName = masterItems.ItemGroupName;
                            datarow.Status = masterItems.Status;
                            datarow.InventUOMID = masterItems.InventUOMID;
                            datarow.UomLabel = masterItems.UomLabel;
                            datarow.itemGroupType = masterItems.itemGroupType;
                            datarow.AlertNote = masterItems.AlertNote;
                            datarow.DefaultItemPrice = masterItems.DefaultItemPrice;
                            datarow.WarningLevelQuantity = masterItems.WarningLevelQuantity;
                            datarow.Remark = masterItems.Remark;
                            datarow.ShortCode = masterItems.ShortCode;
                            datarow.ShowSeq = masterItems.ShowSeq;
                            datarow.IsStockCheck = masterItems.IsStockCheck;
                            // Display label combining name and number, for example "Paracetamol (
                            // 1024 )".
                            datarow.ItemNameAndItemNo = masterItems.ItemName + " ( " + masterItems.ItemNo + " )";
                            datarow.CountryID = masterItems.CountryID;
                            datarow.CountryName = masterItems.CountryName;
                            datarow.IsStockCheck = masterItems.IsStockCheck;
                            datarow.IsNotUsedDosage = masterItems.IsNotUsedDosage;
                            datarow.IsNeedExpire = masterItems.IsNeedExpire;
                            datarow.IsNotUsedDosage = masterItems.IsNotUsedDosage;
                            datarow.ItemType = masterItems.ItemType;
                            datarow.CreatedByCode = masterItems.CreatedByCode;
                            array.Add(datarow);
                        }
                    }
                }
                else
                {
                    // The unrestricted branch copies the same set of fields, so both branches
                    // produce rows with the same shape.
                    datarow.ItemID = masterItems.ItemID;
                    datarow.ItemNo = masterItems.ItemNo;
                    datarow.ItemName = masterItems.ItemName;
                    datarow.ItemGroupID = masterItems.ItemGroupID;
                    datarow.ItemType = masterItems.ItemType;
                    datarow.GenericID = masterItems.GenericID;
                    datarow.GenericName = masterItems.GenericName;
                    datarow.ItemGroupName = masterItems.ItemGroupName;
                    datarow.Status = masterItems.Status;
                    datarow.InventUOMID = masterItems.InventUOMID;
                    datarow.UomLabel = masterItems.UomLabel;
                    datarow.itemGroupType = masterItems.itemGroupType;
                    datarow.AlertNote = masterItems.AlertNote;
                    datarow.DefaultItemPrice = masterItems.DefaultItemPrice;
                    datarow.WarningLevelQuantity = masterItems.WarningLevelQuantity;
                    datarow.Remark = masterItems.Remark;
                    datarow.ShortCode = masterItems.ShortCode;
                    datarow.ShowSeq = masterItems.ShowSeq;
                    datarow.IsStockCheck = masterItems.IsStockCheck;
                    datarow.ItemNameAndItemNo = masterItems.ItemName + " ( " + masterItems.ItemNo + " )";
                    datarow.CountryID = masterItems.CountryID;
                    datarow.CountryName = masterItems.CountryName;
                    datarow.IsStockCheck = masterItems.IsStockCheck;
                    datarow.IsNotUsedDosage = masterItems.IsNotUsedDosage;
                    datarow.IsNeedExpire = masterItems.IsNeedExpire;
                    datarow.IsNotUsedDosage = masterItems.IsNotUsedDosage;
                    datarow.ItemType = masterItems.ItemType;
                    datarow.CreatedByCode = masterItems.CreatedByCode;
                    array.Add(datarow);
                }
            }
            // Newtonsoft's JToken.ToString writes indented JSON, and the result is "[]" when no
            // item passes the filters.
            return array.ToString();
        }

    }
}
