/*
 * Builds a JSON list of active service items in one item group for the requesting user, after
 * checking that the user has read access to this module's program code. Items are pulled from the
 * master item view, filtered by group and search text, then further limited to the user's clinic
 * types unless the user's first clinic type is one of two exempt roles. Each kept item becomes a
 * flat JSON object, and the whole array is returned as a string. A denied request returns a plain
 * error sentence instead of JSON.
 */
using RestSharp;
using Microsoft.CSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// Returns either a JSON array string or a message starting with "Error :", so callers must
        /// tell the two apart by content.
        /// </summary>
        public static String GetDiagnosisItemDataJSON(String category_id,String RequestID,String searchText)
        {
            string message = "";
            // Uses the class's AccessProgramCode with the "read" right for the user given as
            // RequestID.
            bool haveAccess = BRARETRO.Controllers.Controller_User_Access
                .CheckProgramAccess(AccessProgramCode, RequestID, "read");
            
            if (!haveAccess)
            {
                message = "Error : You don't have permission to view this record.";
            }
            else
            {
                LINQ_MasterDataContext dc_master = new LINQ_MasterDataContext();
                LINQ_EMRDataContext dc_emr = new LINQ_EMRDataContext();
                EMR_StationUserView StationUser = dc_emr.EMR_StationUserViews
                    .Where(c => c.Active == true && c.UserID == RequestID)
                    .FirstOrDefault();

                // An empty or null category_id makes the filter false for every row, giving an
                // empty array. The value "ALL" skips text matching. Any other text is matched as a
                // substring of group name, item name, generic name, short code or item number.
                List<EMR_ItemVIew> items = dc_master.EMR_ItemVIews
                    .Where(c => c.Active == true && !String.IsNullOrEmpty(category_id)
                                && (searchText=="ALL" ||
                                    c.ItemGroupName.Contains(searchText) ||
                                    c.ItemName.Contains(searchText) ||
                                    c.GenericName.Contains(searchText) ||
                                    c.ShortCode.Contains(searchText) ||
                                    c.ItemNo.ToString().Contains(searchText)
                                    )
                                && c.ItemType.Contains("Service")
                                && c.ItemGroupID == category_id
                    ).ToList();
                dynamic data = new Newtonsoft.Json.Linq.JArray();
                // Only the first clinic type decides the exemption. For example, a list starting
                // with "Medical Administrator" turns clinic filtering off for every item.
                var Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);
                var CheckClinic = true;
                if(Clinics[0] == "HO Medical Officer" || Clinics[0] == "Medical Administrator")
                {
                    CheckClinic = false;
                }
                foreach(var temp in items)
                {
                    dynamic d = new Newtonsoft.Json.Linq.JObject();
                    if (CheckClinic)
                    {
                        // While filtering by clinic, an item with no ClinicTypeID is never
                        // returned.
                        if(temp.ClinicTypeID != null)
                        {
                            // ClinicTypeID holds several clinic types joined by '~'. For example,
                            // "A~B" with the user's list ["B"] matches on "B", so the item is
                            // kept.
                            String[] arr_a = temp.ClinicTypeID.Split('~').ToArray();
                            var check_a = arr_a.Any(item1 => Clinics.Any(item2 => item1 == item2));
                            if(check_a == true)
                            {
                                // Copies the view row into a dynamic JObject, adding
                                // ItemNameAndItemNo. For example, name "Dressing" and number 12
                                // give "Dressing ( 12 )".
                                d.ItemID = temp.ItemID;
                                d.ItemNo = temp.ItemNo;
                                d.ItemName = temp.ItemName;
                                d.ItemGroupID = temp.ItemGroupID;
                                d.ItemType = temp.ItemType;
                                d.GenericID = temp.GenericID;
                                d.GenericName = temp.GenericName;
                                d.ItemGroupName = temp.ItemGroupName;
                                d.Status = temp.Status;
                                d.InventUOMID = temp.InventUOMID;
                                d.UomLabel = temp.UomLabel;
                                d.itemGroupType = temp.itemGroupType;
                                d.AlertNote = temp.AlertNote;
                                d.DefaultItemPrice = temp.DefaultItemPrice;
                                d.WarningLevelQuantity = temp.WarningLevelQuantity;
                                d.Remark = temp.Remark;
                                d.ShortCode = temp.ShortCode;
                                d.ShowSeq = temp.ShowSeq;
                                d.IsStockCheck = temp.IsStockCheck;
                                d.IsNotUsedDosage = temp.IsNotUsedDosage;
                                d.IsNeedExpire = temp.IsNeedExpire;
                                d.ItemNameAndItemNo = temp.ItemName + " ( " + temp.ItemNo + " )";
                                d.CountryID = temp.CountryID;
                                d.CountryName = temp.CountryName;
                                d.CreatedByCode = temp.CreatedByCode;
                                data.Add(d);
                            }
                        }
                    }
                    else
                    {
                        // Exempt users receive every filtered item, including those with a null
                        // ClinicTypeID. The resulting objects carry the same set of properties as
                        // the clinic-filtered branch, so a field added to one list should be added
                        // to the other.
                        d.ItemID = temp.ItemID;
                        d.ItemNo = temp.ItemNo;
                        d.ItemName = temp.ItemName;
                        d.ItemGroupID = temp.ItemGroupID;
                        d.ItemType = temp.ItemType;
                        d.GenericID = temp.GenericID;
                        d.GenericName = temp.GenericName;
                        d.ItemGroupName = temp.ItemGroupName;
                        d.Status = temp.Status;
                        d.InventUOMID = temp.InventUOMID;
                        d.UomLabel = temp.UomLabel;
                        d.itemGroupType = temp.itemGroupType;
                        d.AlertNote = temp.AlertNote;
                        d.DefaultItemPrice = temp.DefaultItemPrice;
                        d.WarningLevelQuantity = temp.WarningLevelQuantity;
                        d.Remark = temp.Remark;
                        d.ShortCode = temp.ShortCode;
                        d.ShowSeq = temp.ShowSeq;
                        d.IsStockCheck = temp.IsStockCheck;
                        d.ItemNameAndItemNo = temp.ItemName + " ( " + temp.ItemNo + " )";
                        d.CountryID = temp.CountryID;
                        d.CountryName = temp.CountryName;
                        d.IsStockCheck = temp.IsStockCheck;
                        d.IsNotUsedDosage = temp.IsNotUsedDosage;
                        d.IsNeedExpire = temp.IsNeedExpire;
                        d.IsNotUsedDosage = temp.IsNotUsedDosage;
                        d.ItemType = temp.ItemType;
                        d.CreatedByCode = temp.CreatedByCode;
                        data.Add(d);
                    }
                }
                // Serializes the collected array, which is "[]" when nothing matched.
                message = data.ToString();
            }
            return message;
        }
    }
}
