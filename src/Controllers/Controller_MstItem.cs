/*
 * Builds a JSON array of active brand items for the requesting user, after checking read access.
 * Items are loaded from the item view, then kept only if one of their tilde-separated clinic type
 * IDs matches a clinic type from the requester's list. When the first entry of that list is "HO
 * Medical Officer", this clinic check is skipped and every loaded item is returned. Each kept row
 * is copied field by field into a JSON object.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        // ***********************************************************
        // Get All Data - json
        // ***********************************************************
        public static string GetAllItemDataJSONUpdate(string RequestID)
        {
            // On failed access a plain error sentence is returned instead of JSON, so callers must
            // tell the two apart before parsing.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            // Only the first entry of this list decides whether clinic filtering applies; the
            // whole list is used for matching.
            var Clinics = Controller_EMR_Station.GetClinicTypeList(RequestID);

            List<EMR_ItemVIew> allRecord = new List<EMR_ItemVIew> { };

            // Keeps rows that are active, of type "Brand", not in the "Capitation" clinic type,
            // and have no PrimaryItemID; the query runs once and is loaded into memory by ToList.
            allRecord = db.EMR_ItemVIews.Where(c => c.Active == true && c.ItemType == "Brand" && !c.ClinicTypeName.Equals("Capitation")  && c.PrimaryItemID == null )
             .ToList();

            // Declared dynamic so each resRow property assignment below adds a JSON property of
            // that name.
            dynamic res = new Newtonsoft.Json.Linq.JArray();
            bool checkClinics = true;
            if (Clinics[0] == "HO Medical Officer")
            {
                checkClinics = false;
            }

            foreach (EMR_ItemVIew row in allRecord)
            {
                dynamic resRow = new Newtonsoft.Json.Linq.JObject();
                if (checkClinics)
                {
                    // With filtering on, items without any clinic type ID are left out of the
                    // result.
                    if (row.ClinicTypeID  != null)
                    {
                        // For example, an item with ClinicTypeID "3~7" is kept if the clinic list
                        // contains "3" or "7"; comparison is exact and case-sensitive.
                        string[] rowClinicsArray = row.ClinicTypeID.Split('~').ToArray();
                        bool blExist = rowClinicsArray.Any(item1 => Clinics.Any(item2 => item1 == item2));

                        if (blExist)
                        {
                            resRow.ItemID = row.ItemID;
                            resRow.ItemNo = row.ItemNo;
                            resRow.ItemName = row.ItemName;
                            resRow.ItemCode = row.ItemCode;
                            resRow.ItemGroupID = row.ItemGroupID;
                            resRow.GenericID = row.GenericID;
                            resRow.GenericName = row.GenericName;
                            resRow.ItemGroupName = row.ItemGroupName;
                            resRow.Status = row.Status;
                            resRow.InventUOMID = row.InventUOMID;
                            resRow.UomLabel = row.UomLabel;
                            resRow.itemGroupType = row.itemGroupType;
                            resRow.AlertNote = row.AlertNote;
                            resRow.UOMCombineLabels = row.UOMCombineLabels;
                            resRow.UOMCombineIDs = row.UOMCombineIDs;
                            resRow.DefaultItemPrice = row.DefaultItemPrice;
                            resRow.WarningLevelQuantity = row.WarningLevelQuantity;
                            resRow.Remark = row.Remark;

                            // A null clinic type name is written as an empty string, so the JSON
                            // property is always a string.
                            if (row.ClinicTypeName != null)
                            {
                                resRow.ClinicTypeName = row.ClinicTypeName;
                            }
                            else
                            {
                                resRow.ClinicTypeName = "";
                            }

                            resRow.ShortCode = row.ShortCode;
                            resRow.ShowSeq = row.ShowSeq;
                            resRow.CreatedByCode = row.CreatedByCode;

                            res.Add(resRow);
                        }
                    }
                }
                else
                {
                    // Same field mapping as the filtered branch; adding or renaming an output
                    // field must be done in both places.
                    resRow.ItemID = row.ItemID;
                    resRow.ItemNo = row.ItemNo;
                    resRow.ItemName = row.ItemName;
                    resRow.ItemCode = row.ItemCode;
                    resRow.ItemGroupID = row.ItemGroupID;
                    resRow.GenericID = row.GenericID;
                    resRow.GenericName = row.GenericName;
                    resRow.ItemGroupName = row.ItemGroupName;
                    resRow.Status = row.Status;
                    resRow.InventUOMID = row.InventUOMID;
                    resRow.UomLabel = row.UomLabel;
                    resRow.itemGroupType = row.itemGroupType;
                    resRow.AlertNote = row.AlertNote;
                    resRow.UOMCombineLabels = row.UOMCombineLabels;
                    resRow.UOMCombineIDs = row.UOMCombineIDs;
                    resRow.DefaultItemPrice = row.DefaultItemPrice;
                    resRow.WarningLevelQuantity = row.WarningLevelQuantity;
                    resRow.Remark = row.Remark;

                    if(row.ClinicTypeName != null)
                    {
                        resRow.ClinicTypeName = row.ClinicTypeName;
                    }
                    else
                    {
                        resRow.ClinicTypeName = "";
                    }
                    
                    resRow.ShortCode = row.ShortCode;
                    resRow.ShowSeq = row.ShowSeq;
                    resRow.CreatedByCode = row.CreatedByCode;

                    res.Add(resRow);
                }
            }

            // Serialized as an indented JSON array; when no item passes, the result is an empty
            // array.
            return res.ToString();


        }
    }
}
