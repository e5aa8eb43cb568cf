/*
 * Returns active Brand items as a JSON array string, leaving out items whose clinic type name is
 * Capitation, after a read-access check. A denied request gets a plain error message instead of
 * JSON. The caller's clinic types from Controller_EMR_Station decide filtering: if the first is
 * "HO Medical Officer", every matched item is returned. Otherwise only items whose tilde-separated
 * clinic type list shares an entry with the caller's clinics are returned. Each kept row is copied
 * field by field into a Newtonsoft JObject, and the array is turned into a string at the end.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using RestSharp;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// RequestID identifies the caller for both the access check and the clinic lookup. A
        /// searchText of exactly "ALL" turns off the text filter.
        /// </summary>
        public static string GetAllItemDataJSON(string RequestID, string searchText, string item_group_type)
        {
            string data;

            // AccessProgramCode comes from another part of this partial class. A false result
            // skips the database query entirely.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                data = ("Error : You don't have permission to view this record.");
            }
            else
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();


                // ToList loads the rows, so the clinic check below runs in memory. Any other
                // searchText is matched as a substring of group name, item name, generic name,
                // short code or the item number as text, so "12" matches ItemNo 3120.
                List<EMR_ItemVIew> ItemList = db.EMR_ItemVIews
                    .Where(c => c.Active == true
                           && c.ItemType.Contains("Brand")
                           && (!c.ClinicTypeName.Equals("Capitation"))
                           &&
                           (searchText == "ALL" || (c.ItemGroupName.Contains(searchText) ||
                            c.ItemName.Contains(searchText) ||
                            c.GenericName.Contains(searchText) ||
                            c.ShortCode.Contains(searchText) ||
                            c.ItemNo.ToString().Contains(searchText)))).ToList();

                // Get Clinic Permission
                List<string> Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);
                // When true, each row must pass the clinic match below.
                bool exe = true;
                // Only the first entry is checked, so the list must hold at least one entry or
                // indexing fails. An HO Medical Officer entry later in the list does not lift the
                // filter.
                if (Clinics[0] == "HO Medical Officer")
                {
                    exe = false;
                }
                // Convert SQL rows to JSON objects
                dynamic arr = new Newtonsoft.Json.Linq.JArray();
                foreach (var row in ItemList)
                {
                    dynamic obj = new Newtonsoft.Json.Linq.JObject();
                    // Clinic non-authorized
                    if (exe)
                    {
                        // Under filtering, an item with no clinic type ID is never added.
                        if (row.ClinicTypeID != null)
                        {
                            string[] Item_Arr = row.ClinicTypeID.Split('~').ToArray();
                            // For example, ClinicTypeID "A~B" with Clinics ["B"] splits into
                            // ["A","B"] and matches on "B". The comparison is exact and
                            // case-sensitive, so stray spaces around a segment stop it matching.
                            bool IsAuthorized = Item_Arr.Any(item1 => Clinics.Any(item2 => item1 == item2));
                            
                            if (IsAuthorized)
                            {
                                obj.ItemID = row.ItemID;

                                obj.ItemNo = row.ItemNo;

                                obj.ItemCode = row.ItemCode;

                                obj.ItemName = row.ItemName;

                                obj.ItemGroupID = row.ItemGroupID;

                                obj.ItemType = row.ItemType;

                                obj.GenericID = row.GenericID;

                                obj.GenericName = row.GenericName;

                                obj.ItemGroupName = row.ItemGroupName;

                                obj.Status = row.Status;

                                obj.InventUOMID = row.InventUOMID;

                                obj.UomLabel = row.UomLabel;

                                obj.itemGroupType = row.itemGroupType;

                                obj.AlertNote = row.AlertNote;

                                obj.DefaultItemPrice = row.DefaultItemPrice;

                                obj.WarningLevelQuantity = row.WarningLevelQuantity;

                                obj.Remark = row.Remark;

                                obj.ShortCode = row.ShortCode;

                                obj.ShowSeq = row.ShowSeq;

                                obj.IsStockCheck = row.IsStockCheck;

                                // Builds a display label such as "Syrup ( 42 )", with spaces
                                // inside the parentheses.
                                obj.ItemNameAndItemNo = row.ItemName + " ( " + row.ItemNo + " )";

                                obj.CountryID = row.CountryID;

                                obj.CountryName = row.CountryName;

                                obj.IsStockCheck = row.IsStockCheck;

                                obj.IsNotUsedDosage = row.IsNotUsedDosage;

                                obj.IsNeedExpire = row.IsNeedExpire;

                                obj.IsNotUsedDosage = row.IsNotUsedDosage;

                                obj.ItemType = row.ItemType;

                                obj.CreatedByCode = row.CreatedByCode;

                                // Only matching rows reach the array, so a caller whose clinics
                                // match no item gets an empty array.
                                arr.Add(obj);
                            }
                        }

                    }
                    // Clinic authorized
                    else
                    {
                        // Copies the same fields as the filtered branch, except ItemCode, which is
                        // not set here.
                        obj.ItemID = row.ItemID;

                        obj.ItemNo = row.ItemNo;

                        obj.ItemName = row.ItemName;

                        obj.ItemGroupID = row.ItemGroupID;

                        obj.ItemType = row.ItemType;

                        obj.GenericID = row.GenericID;

                        obj.GenericName = row.GenericName;

                        obj.ItemGroupName = row.ItemGroupName;

                        obj.Status = row.Status;

                        obj.InventUOMID = row.InventUOMID;

                        obj.UomLabel = row.UomLabel;

                        obj.itemGroupType = row.itemGroupType;

                        obj.AlertNote = row.AlertNote;

                        obj.DefaultItemPrice = row.DefaultItemPrice;

                        obj.WarningLevelQuantity = row.WarningLevelQuantity;

                        obj.Remark = row.Remark;

                        obj.ShortCode = row.ShortCode;

                        obj.ShowSeq = row.ShowSeq;

                        obj.IsStockCheck = row.IsStockCheck;

                        obj.ItemNameAndItemNo = row.ItemName + " ( " + row.ItemNo + " )";

                        obj.CountryID = row.CountryID;

                        obj.CountryName = row.CountryName;

                        obj.IsStockCheck = row.IsStockCheck;

                        obj.IsNotUsedDosage = row.IsNotUsedDosage;

                        obj.IsNeedExpire = row.IsNeedExpire;

                        obj.IsNotUsedDosage = row.IsNotUsedDosage;

                        obj.ItemType = row.ItemType;

                        obj.CreatedByCode = row.CreatedByCode;

                        arr.Add(obj);
                    }

                }

                // The result is indented JSON text. With no rows it is an empty array, not an
                // error.
                data = arr.ToString();
            }

            // Callers get either the error sentence or JSON through the same string and must tell
            // them apart by content.
            return data;
        }
    }
}
