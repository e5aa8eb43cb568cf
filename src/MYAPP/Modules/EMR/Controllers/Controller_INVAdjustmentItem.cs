/*
 * Lists, reads, soft-deletes and saves stock adjustment line items through a LINQ to SQL data
 * context, returning entities, JSON or strings that start with "Success~" or "Error". Each method
 * builds its own data context, so nothing is shared between calls except the program code used for
 * access checks. The read, delete and save methods check access for the given request before they
 * touch the data. Saving derives the adjusted quantity from the actual and system quantities, and
 * for an existing row it logs the changed columns before submitting.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVAdjustmentItem
    {
        public Controller_INVAdjustmentItem()
        {
        }

        /// <summary>
        /// Passed unchanged as the program code to every CheckProgramAccess call in this class.
        /// </summary>
        private static string AccessProgramCode = "ADUSTMENT";

        /// <summary>
        /// Selects only active rows of the given adjustment, copies them into new view objects and
        /// serializes the list as a JSON array, so no match gives "[]".
        /// </summary>
        public static string GetAllAdjustmentItemDataJSON(string adjustment_id)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            List<INV_AdjustmentItemView> _list = db.INV_AdjustmentItemViews
                .Where(c => c.Active == true
                && c.AdjustmentID == adjustment_id)
                .Select(c => new INV_AdjustmentItemView
                {
                    AdjustmentItemID = c.AdjustmentItemID,
                    ItemName = c.ItemName,
                    ItemID = c.ItemID,
                    AdjustmentID = c.AdjustmentID,
                    ItemNo = c.ItemNo,
                    ActualQty = c.ActualQty,
                    SystemQty = c.SystemQty,
                    AdjustQty = c.AdjustQty,
                    Remark = c.Remark,
                    UomLabel = c.UomLabel

                }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string result = serializer.Serialize(_list);

            return result;
        }

        /// <summary>
        /// Returns null both when read access is denied and when no active row matches, so a caller
        /// cannot tell these two cases apart.
        /// </summary>
        public static INV_AdjustmentItemView GetItem(string item_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false) return null;

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            return db.INV_AdjustmentItemViews.Where(c => c.AdjustmentItemID == item_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete: the row stays but is marked inactive and stamped with the user and time. A
        /// permission failure returns "Error : …", while other failures return "Error~…".
        /// </summary>
        public static string DeleteAdjustmentItem(string adjustment_item_id, string user_id,string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();

            try
            {
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    return "Error : You don't have permission to delete this record";
                }

                INV_AdjustmentItem _Data = new INV_AdjustmentItem();
                _Data = db.INV_AdjustmentItems.Where(c => c.AdjustmentItemID == adjustment_item_id && c.Active == true).FirstOrDefault();
                // Unknown ids and rows that are already inactive both end here.
                if (_Data == null) return "Error~We can't find";

                _Data.Active = false;
                _Data.ModifiedOn = DateTime.Now;
                _Data.ModifiedBy = user_id;
                _Data.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, all updates are tried and any conflicts are gathered
                // into one ChangeConflictException, which the catch below turns into an "Error~"
                // string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// A null or empty item id means insert under a new GUID, and any other id means update.
        /// Quantities arrive as strings.
        /// </summary>
        public static string SaveAdjustmentItem(string adjustment_item_id, string user_id, string adjustment_id,string item_id, string actual_qty, string system_qty, string adjust_qty, string remark,string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                INV_AdjustmentItem _Data = new INV_AdjustmentItem();

                // TryParse sets the value to zero on failure, so a null or unparsable string such
                // as "abc" is stored as 0.
                decimal actualQty; decimal.TryParse(actual_qty, out actualQty);
                decimal systemQty; decimal.TryParse(system_qty, out systemQty);

                if (adjustment_item_id == "" || adjustment_item_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        return " Error : You don't have permission to create record"; ;
                    }


                    _Data = new INV_AdjustmentItem()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        AdjustmentItemID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    db.INV_AdjustmentItems.InsertOnSubmit(_Data);
                    // Reassigned so that the returned id refers to the new row.
                    adjustment_item_id = _Data.AdjustmentItemID;
                }
                else
                { 
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        return " Error : You don't have permission to update this record";
                    }

                    // Unlike the delete lookup, this one does not filter on Active, so an inactive
                    // row is found and updated too.
                    _Data = db.INV_AdjustmentItems.Where(c => c.AdjustmentItemID == adjustment_item_id).FirstOrDefault();
                    // Caught below and returned as "Error~System cannot find the record".
                    if (_Data == null) throw new Exception("System cannot find the record");
                };


                _Data.ModifiedBy = user_id;
                _Data.ModifiedOn = DateTime.Now;
                _Data.LastAction = Guid.NewGuid().ToString();
                _Data.ItemID = item_id;
                _Data.AdjustmentID = adjustment_id;
                _Data.ActualQty = actualQty;
                _Data.SystemQty = systemQty;
                // Derived rather than taken from the input. For example, actual 8 and system 10
                // give -2.
                _Data.AdjustQty = actualQty-systemQty;
                // The literal text "null" sent by a caller is stored as a single space.
                _Data.Remark = remark == "null" ? " " : remark;

                // A new row is in Inserts, not Updates, so only an update reaches the change log.
                // The log is written before SubmitChanges, and its result is ignored.
                var updateRecord = db.GetChangeSet().Updates.OfType<INV_AdjustmentItem>().FirstOrDefault();
                if (updateRecord != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.INV_AdjustmentItems.GetModifiedMembers(updateRecord).ToList(), adjustment_item_id, user_id)) { }
                }

                db.SubmitChanges();

                return "Success~" + _Data.AdjustmentItemID;

            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }
        }

    }
}
