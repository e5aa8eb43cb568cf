/*
 * Builds a JSON array of service and birth items for the requesting user, after checking read
 * access for the program. The user's clinic types decide the filter. If the first clinic type is
 * "HO Medical Officer", no filtering is done. Otherwise an item is kept only when one of its
 * tilde-separated clinic type IDs matches one of the user's entries. Kept items are copied field
 * by field into JObject instances, and the array is returned as a string, or an error message is
 * returned when access is denied.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {


        /// <summary>
        /// Returns either the serialized array or a plain error sentence, so callers must tell the
        /// two apart by content; RequestID goes to both the access check and the clinic lookup.
        /// </summary>
        public static string GetAllItemServiceDataJSONUpdate(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                // Returned as plain text rather than JSON, so this result does not parse as an
                // array.
                return ("Error : You don't have permission to view this record.");
            }
            else
            {
                LINQ_MasterDataContext objDB = new LINQ_MasterDataContext();
                // Index 0 is read below, so this list must hold at least one entry; an empty list
                // throws ArgumentOutOfRangeException.
                List<string> Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);
                List<EMR_ItemVIew> query = new List<EMR_ItemVIew>();
                // ToList materializes the rows, so the clinic matching below runs in memory over
                // each returned item.
                query = objDB.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType == "Service" || c.ItemType == "Birth").ToList();

                dynamic jsonItemService = new Newtonsoft.Json.Linq.JArray();
                // True means filter by clinic type. Only the first clinic entry is compared, so a
                // "HO Medical Officer" entry later in the list does not lift the filter.
                var Check = true;
                if (Clinics[0] == "HO Medical Officer")
                {
                    Check = false;
                }

                foreach (var item in query)
                {
                    dynamic jsonItem = new Newtonsoft.Json.Linq.JObject();

                    if (Check)
                    {
                        // With filtering on, items with no clinic type ID are dropped entirely.
                        if (item.ClinicTypeID != null)
                        {
                            // For example, "3~7" splits to "3" and "7", and if Clinics holds "7"
                            // the item matches; the comparison is exact, case-sensitive string
                            // equality.
                            string[] ClinicTypeIDs = item.ClinicTypeID.Split('~').ToArray();
                            var clinictypematch = ClinicTypeIDs.Any(item1 => Clinics.Any(item2 => item1 == item2));

                            if (clinictypematch == true)
                            {
                                jsonItem.ItemID = item.ItemID;
                                jsonItem.ItemNo = item.ItemNo;
                                jsonItem.ItemName = item.ItemName;
                                jsonItem.ItemGroupID = item.ItemGroupID;
                                jsonItem.ItemCode = item.ItemCode;
                                jsonItem.GenericID = item.GenericID;
                                jsonItem.GenericName = item.GenericName;
                                jsonItem.ItemGroupName = item.ItemGroupName;
                                jsonItem.Status = item.Status;
                                jsonItem.InventUOMID = item.InventUOMID;
                                jsonItem.UomLabel = item.UomLabel;
                                jsonItem.itemGroupType = item.itemGroupType;
                                jsonItem.AlertNote = item.AlertNote;
                                jsonItem.UOMCombineLabels = item.UOMCombineLabels;
                                jsonItem.UOMCombineIDs = item.UOMCombineIDs;
                                jsonItem.DefaultItemPrice = item.DefaultItemPrice;
                                jsonItem.WarningLevelQuantity = item.WarningLevelQuantity;
                                jsonItem.Remark = item.Remark;
                                if (item.ClinicTypeName != null)
                                {
                                    jsonItem.ClinicTypeName = item.ClinicTypeName;
                                }
                                else
                                {
                                    // A null name becomes an empty string, so the property is
                                    // always present as a string.
                                    jsonItem.ClinicTypeName = "";
                                }
                                jsonItem.ShortCode = item.ShortCode;
                                jsonItem.ShowSeq = item.ShowSeq;
                                jsonItem.CreatedByCode = item.CreatedByCode;

                                jsonItemService.Add(jsonItem);
                            }
                        }
                    }
                    else
                    {
                        // This unfiltered branch copies the same fields, but ItemCode is set later
                        // here, so the property order in the output differs.
                        jsonItem.ItemID = item.ItemID;
                        jsonItem.ItemNo = item.ItemNo;
                        jsonItem.ItemName = item.ItemName;
                        jsonItem.ItemGroupID = item.ItemGroupID;
                        jsonItem.GenericID = item.GenericID;
                        jsonItem.GenericName = item.GenericName;
                        jsonItem.ItemGroupName = item.ItemGroupName;
                        jsonItem.Status = item.Status;
                        jsonItem.InventUOMID = item.InventUOMID;
                        jsonItem.UomLabel = item.UomLabel;
                        jsonItem.itemGroupType = item.itemGroupType;
                        jsonItem.AlertNote = item.AlertNote;
                        jsonItem.UOMCombineLabels = item.UOMCombineLabels;
                        jsonItem.UOMCombineIDs = item.UOMCombineIDs;
                        jsonItem.DefaultItemPrice = item.DefaultItemPrice;
                        jsonItem.WarningLevelQuantity = item.WarningLevelQuantity;
                        jsonItem.Remark = item.Remark;
                        jsonItem.ItemCode = item.ItemCode;
                        if (item.ClinicTypeName != null)
                        {
                            jsonItem.ClinicTypeName = item.ClinicTypeName;
                        }
                        else
                        {
                            jsonItem.ClinicTypeName = "";
                        }
                        jsonItem.ShortCode = item.ShortCode;
                        jsonItem.ShowSeq = item.ShowSeq;
                        jsonItem.CreatedByCode = item.CreatedByCode;
                        jsonItemService.Add(jsonItem);
                    }

                }

                // JArray.ToString gives indented JSON by default; if no items match, the result is
                // "[]".
                String data = jsonItemService.ToString();
                return (data);
            }
        }
    }
}
