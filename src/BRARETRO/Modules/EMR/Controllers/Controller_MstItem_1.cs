/*
 * Returns the active items whose group name contains "Birth Services" as a JSON array string,
 * after checking that the caller has read access to the program. Items are optionally narrowed by
 * free-text search, then filtered by the caller's station clinic types unless the first clinic
 * type is "HO Medical Officer". Both branches copy the same set of item fields into the JSON
 * objects.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// RequestID drives both the access check and the clinic lookup, and a searchText of "ALL"
        /// turns off text matching.
        /// </summary>
        public static string GetBirthServiceItemDataJSON(string RequestID, string searchText)
        {
            // A failed read check returns a plain error message instead of JSON, so callers must
            // tell the two apart.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            var dbc = new LINQ_MasterDataContext();

            // Text matching covers group, item, generic name, short code and the item number as
            // text, so "12" also matches item number 3120; the Birth Services group condition
            // applies even when searchText is "ALL".
            var rsList = dbc.EMR_ItemVIews.Where(c => c.Active == true
                && (searchText == "ALL" || (
                c.ItemGroupName.Contains(searchText)
                || c.ItemName.Contains(searchText)
                || c.GenericName.Contains(searchText)
                || c.ShortCode.Contains(searchText)
                || c.ItemNo.ToString().Contains(searchText)
                ))
                && c.ItemGroupName.Contains("Birth Services")
                ).ToList();



            // check station item ... byPass user
            var clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);
            // When byPassUser stays true, each item must share a clinic type with the caller's
            // clinics to be returned.
            var byPassUser = true;
            // Only the first entry of the clinic list is compared, so the list-wide filter is
            // skipped only when that entry is exactly "HO Medical Officer".
            if (clinics[0] == "HO Medical Officer")
            {
                byPassUser = false;

            }


            // Declaring it dynamic lets fields be assigned as properties on each JObject.
            dynamic r = new JArray();
            foreach (var i in rsList)
            {
                dynamic jj = new JObject();
                if (byPassUser)
                {
                    // An item with no ClinicTypeID is left out whenever clinic filtering is
                    // active.
                    if (i.ClinicTypeID != null)
                    {
                        // ClinicTypeID holds '~'-separated IDs; for example, "A~B" against clinics
                        // ["B","C"] matches on "B", so the item is kept.
                        string[] clinicTypeIDs = i.ClinicTypeID.Split('~').ToArray();
                        var c00 = clinicTypeIDs.Any(item1 => clinics.Any(item2 => item1 == item2));
                        if (c00)
                        {
                            jj.ItemID = i.ItemID;
                            jj.ItemNo = i.ItemNo;
                            jj.ItemName = i.ItemName;
                            jj.ItemGroupID = i.ItemGroupID;
                            jj.ItemType = i.ItemType;
                            jj.GenericID = i.GenericID;
                            jj.GenericName = i.GenericName;
                            jj.ItemGroupName = i.ItemGroupName;
                            jj.Status = i.Status;
                            jj.InventUOMID = i.InventUOMID;
                            jj.UomLabel = i.UomLabel;
                            jj.itemGroupType = i.itemGroupType;
                            jj.AlertNote = i.AlertNote;
                            jj.DefaultItemPrice = i.DefaultItemPrice;
                            jj.WarningLevelQuantity = i.WarningLevelQuantity;
                            jj.Remark = i.Remark;
                            jj.ShortCode = i.ShortCode;
                            jj.ShowSeq = i.ShowSeq;
                            jj.IsStockCheck = i.IsStockCheck;
                            jj.IsNotUsedDosage = i.IsNotUsedDosage;
                            jj.IsNeedExpire = i.IsNeedExpire;
                            // This builds a display label, such as "Gauze ( 42 )" for item 42.
                            jj.ItemNameAndItemNo = i.ItemName + " ( " + i.ItemNo + " )";
                            jj.CountryID = i.CountryID;
                            jj.CountryName = i.CountryName;
                            jj.CreatedByCode = i.CreatedByCode;

                            r.Add(jj);
                        }
                    }
                }
                else
                {
                    // Without clinic filtering, every item from the query is returned, including
                    // those with a null ClinicTypeID.
                    jj.ItemID = i.ItemID;
                    jj.ItemNo = i.ItemNo;
                    jj.ItemName = i.ItemName;
                    jj.ItemGroupID = i.ItemGroupID;
                    jj.ItemType = i.ItemType;
                    jj.GenericID = i.GenericID;
                    jj.GenericName = i.GenericName;
                    jj.ItemGroupName = i.ItemGroupName;
                    jj.Status = i.Status;
                    jj.InventUOMID = i.InventUOMID;
                    jj.UomLabel = i.UomLabel;
                    jj.itemGroupType = i.itemGroupType;
                    jj.AlertNote = i.AlertNote;
                    jj.DefaultItemPrice = i.DefaultItemPrice;
                    jj.WarningLevelQuantity = i.WarningLevelQuantity;
                    jj.Remark = i.Remark;
                    jj.ShortCode = i.ShortCode;
                    jj.ShowSeq = i.ShowSeq;
                    jj.IsStockCheck = i.IsStockCheck;
                    jj.IsNotUsedDosage = i.IsNotUsedDosage;
                    jj.IsNeedExpire = i.IsNeedExpire;
                    jj.ItemNameAndItemNo = i.ItemName + " ( " + i.ItemNo + " )";
                    jj.CountryID = i.CountryID;
                    jj.CountryName = i.CountryName;
                    jj.CreatedByCode = i.CreatedByCode;

                    r.Add(jj);
                }
            }
            // The result is the JSON text of the array, which is "[]" when no item passes the
            // filters.
            return r.ToString();

        } 
   }
}
