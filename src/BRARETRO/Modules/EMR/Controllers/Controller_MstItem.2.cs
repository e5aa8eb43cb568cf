/*
 * Two read-only lookups over the active rows of the EMR_ItemVIews view, each allowed only after a
 * read-permission check for AccessProgramCode against the caller's RequestID. One returns a single
 * item entity, and the other turns matching items into a JSON array string. Each call opens its
 * own LINQ_MasterDataContext and shares no state with the other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstItem
    {
        /// <summary>
        /// Returns null both when access is denied and when no active item has this ID, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public static EMR_ItemVIew GetItem(string item_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                LINQ_MasterDataContext LINQ_dbContext = new LINQ_MasterDataContext();

                return LINQ_dbContext.EMR_ItemVIews.Where(c => c.ItemID == item_id && c.Active == true).FirstOrDefault();
            }
            else
            {
                return null;
            }
        }

        public static string GetAllItemDataJSONAutoComplete(string RequestID, string searchText, string item_group_type)
        {

            // Denial comes back as a plain text message rather than JSON, so callers must check
            // for the "Error :" prefix before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            else
            {
                LINQ_MasterDataContext LINQ_dbContext = new LINQ_MasterDataContext();

                // Matches ItemName by exact equality, not by prefix, so when nothing matches the
                // method returns "[]".
                List<EMR_ItemVIew> dataList = LINQ_dbContext.EMR_ItemVIews.Where(c => c.Active == true && c.ItemName == searchText).ToList();

                dynamic jItems = new JArray();

                foreach (var data in dataList)
                {
                    // Each view row becomes one object with the same twenty field names, keeping
                    // the JSON keys in step with the view columns.
                    dynamic jItem1 = new JObject();

                    jItem1.ItemID = data.ItemID;
                    jItem1.ItemNo = data.ItemNo;
                    jItem1.ItemName = data.ItemName;
                    jItem1.ItemGroupID = data.ItemGroupID;
                    jItem1.GenericID = data.GenericID;
                    jItem1.GenericName = data.GenericName;
                    jItem1.ItemGroupName = data.ItemGroupName;
                    jItem1.Status = data.Status;
                    jItem1.InventUOMID = data.InventUOMID;
                    jItem1.UomLabel = data.UomLabel;
                    jItem1.itemGroupType = data.itemGroupType;
                    jItem1.AlertNote = data.AlertNote;
                    jItem1.UOMCombineLabels = data.UOMCombineLabels;
                    jItem1.UOMCombineIDs = data.UOMCombineIDs;
                    jItem1.DefaultItemPrice = data.DefaultItemPrice;
                    jItem1.WarningLevelQuantity = data.WarningLevelQuantity;
                    jItem1.Remark = data.Remark;
                    jItem1.ShortCode = data.ShortCode;
                    jItem1.ShowSeq = data.ShowSeq;
                    jItem1.CreatedByCode = data.CreatedByCode;

                    jItems.Add(jItem1);

                }
                return jItems.ToString();
            }

        }
    }
}
