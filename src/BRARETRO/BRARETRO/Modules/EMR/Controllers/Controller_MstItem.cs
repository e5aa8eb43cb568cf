/*
 * Returns a JSON array string of active capitation brand items that a user may see. A
 * read-permission check runs first. The user's active stations are looked up next, and the item
 * view is then queried by search text and by those stations. The user's clinic-type list decides
 * whether each item must also share one of those clinic types. Every kept item is copied field by
 * field into a JObject. On denial the result is a plain error sentence, and a user with no active
 * stations gets "[]".
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        public static string GetCapItemDataJSON(string RequestID, string searchText)
        {
            // The denial result is plain text rather than JSON, so callers must tell it apart from
            // an array before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) {
                return "Error : You don't have permission to view this record.";
            }
            // Items come from the master context and station assignments from the EMR context.
            LINQ_MasterDataContext jou = new LINQ_MasterDataContext();
            LINQ_EMRDataContext doc = new LINQ_EMRDataContext();

            // The station IDs are materialized into a list first so the item query can test each
            // row's ClinicID for membership in it.
            var user_clinics = doc.EMR_StationUserViews.Where(u => u.Active && u.UserID == RequestID).Select(u => u.StationID).ToList();
            // Without any active station no item could pass the ClinicID filter, so the item query
            // is skipped.
            if (!user_clinics.Any())
                return "[]";

            // When searchText is "ALL" the text filter is skipped. Otherwise a substring match on
            // group name, item name, generic name, short code or the item number's text is enough;
            // for example "12" matches ItemNo 3125. ItemType must also contain "Brand" and
            // ClinicTypeName must contain "Capitation".
            List<EMR_ItemVIew> model = jou.EMR_ItemVIews.Where(c => c.Active
            && (searchText == "ALL" || c.ItemGroupName.Contains(searchText) || c.ItemName.Contains(searchText) || c.GenericName.Contains(searchText)
            || c.ShortCode.Contains(searchText) || c.ItemNo.ToString().Contains(searchText))
            && c.ItemType.Contains("Brand") && c.ClinicTypeName.Contains("Capitation")
            && user_clinics.Contains(c.ClinicID)).ToList();
            // The first entry of this list picks the filtering mode below, and the whole list is
            // used for the clinic-type match.
            List<string> Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);

            bool OtherClinicFlag = true;
            // When the first clinic type is "HO Medical Officer", every row from the query is
            // returned without the clinic-type check.
            if (Clinics[0] == "HO Medical Officer")
            {
                OtherClinicFlag = false;
            }

            dynamic itemlist = new JArray();
            foreach (EMR_ItemVIew x in model)
            {
                dynamic jt = new JObject();

                // Filter for the show only share to clinic Items
                if (OtherClinicFlag)
                {
                    // In filtered mode an item with a null ClinicTypeID is dropped.
                    if (x.ClinicTypeID != null)
                    {
                        // Check the Items are share to Other clinics not.
                        var arrayClinics = x.ClinicTypeID.Split('~').ToArray();
                        // ClinicTypeID holds '~'-separated values, and the item is kept if any
                        // segment equals a user clinic type exactly. For example "A~B" with
                        // Clinics ["B"] is kept, but "AB" is not.
                        bool resultClinic = arrayClinics.Any(item1 => Clinics.Any(item2 => item1 == item2));

                        if (resultClinic)
                        {
                            jt.ItemID = x.ItemID;
                            jt.ItemNo = x.ItemNo;
                            jt.ItemCode = x.ItemCode;
                            jt.ItemName = x.ItemName;
                            jt.ItemGroupID = x.ItemGroupID;
                            jt.ItemType = x.ItemType;
                            jt.GenericID = x.GenericID;
                            jt.GenericName = x.GenericName;
                            jt.ItemGroupName = x.ItemGroupName;
                            jt.Status = x.Status;
                            jt.InventUOMID = x.InventUOMID;
                            jt.UomLabel = x.UomLabel;
                            jt.itemGroupType = x.itemGroupType;
                            jt.AlertNote = x.AlertNote;
                            jt.DefaultItemPrice = x.DefaultItemPrice;
                            jt.WarningLevelQuantity = x.WarningLevelQuantity;
                            jt.Remark = x.Remark;
                            jt.ShortCode = x.ShortCode;
                            jt.ShowSeq = x.ShowSeq;
                            jt.IsStockCheck = x.IsStockCheck;
                            // This is a combined display label; ItemName "Syrup" with ItemNo 7
                            // gives "Syrup ( 7 )".
                            jt.ItemNameAndItemNo = x.ItemName + " ( " + x.ItemNo + " )";
                            jt.CountryID = x.CountryID;
                            jt.CountryName = x.CountryName;
                            jt.IsStockCheck = x.IsStockCheck;
                            jt.IsNotUsedDosage = x.IsNotUsedDosage;
                            jt.IsNeedExpire = x.IsNeedExpire;
                            jt.IsNotUsedDosage = x.IsNotUsedDosage;
                            jt.ItemType = x.ItemType;
                            jt.StationName = x.StationName;
                            jt.CreatedByCode = x.CreatedByCode;
                            itemlist.Add(jt);
                        }
                    }
                }
                else
                {
                    // This unfiltered branch copies the same fields as the shared-clinic branch,
                    // so a change to the output shape must be made in both places.
                    jt.ItemID = x.ItemID;
                    jt.ItemNo = x.ItemNo;
                    jt.ItemCode = x.ItemCode;
                    jt.ItemName = x.ItemName;
                    jt.ItemGroupID = x.ItemGroupID;
                    jt.ItemType = x.ItemType;
                    jt.GenericID = x.GenericID;
                    jt.GenericName = x.GenericName;
                    jt.ItemGroupName = x.ItemGroupName;
                    jt.Status = x.Status;
                    jt.InventUOMID = x.InventUOMID;
                    jt.UomLabel = x.UomLabel;
                    jt.itemGroupType = x.itemGroupType;
                    jt.AlertNote = x.AlertNote;
                    jt.DefaultItemPrice = x.DefaultItemPrice;
                    jt.WarningLevelQuantity = x.WarningLevelQuantity;
                    jt.Remark = x.Remark;
                    jt.ShortCode = x.ShortCode;
                    jt.ShowSeq = x.ShowSeq;
                    jt.IsStockCheck = x.IsStockCheck;
                    jt.ItemNameAndItemNo = x.ItemName + " ( " + x.ItemNo + " )";
                    jt.CountryID = x.CountryID;
                    jt.CountryName = x.CountryName;
                    jt.IsStockCheck = x.IsStockCheck;
                    jt.IsNotUsedDosage = x.IsNotUsedDosage;
                    jt.IsNeedExpire = x.IsNeedExpire;
                    jt.IsNotUsedDosage = x.IsNotUsedDosage;
                    jt.ItemType = x.ItemType;
                    jt.StationName = x.StationName;
                    jt.CreatedByCode = x.CreatedByCode;
                    itemlist.Add(jt);
                }
            }
            // JArray.ToString with no arguments writes indented JSON.
            return itemlist.ToString();
        }
    }
}
