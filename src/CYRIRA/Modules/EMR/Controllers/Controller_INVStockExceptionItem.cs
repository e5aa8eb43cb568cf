/*
 * Reads, soft-deletes and saves the line items of a stock exception through a LINQ to SQL data
 * context. Each method first checks program access for the "EXCEPTION" code with the caller's
 * RequestID and the matching action: read, delete, create or update. Listing returns a JSON array
 * string of active view rows, and fetching one item returns the view row or null. Delete and save
 * report their outcome as strings starting "Success~" or "Error~", while a denied permission
 * returns a plain "Error : ..." message. Saving also turns the entered quantity into a total,
 * using a unit conversion from the master data context.
 */
using System;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_INVStockExceptionItem
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        static string AccessProgramCode = "EXCEPTION";
        public static string GetAllStockExceptionItemJson(string exception_id, string RequestID)
        {

            // On denial this returns a message string instead of JSON, so callers must check the
            // result before parsing it.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            // Soft-deleted rows are left out, and an unknown exception id gives an empty array
            // "[]".
            var list = db.INV_StockExceptionItemViews.Where(c => c.StockExceptionID == exception_id && c.Active == true).ToList();

            dynamic items = new JArray();
            foreach (var e in list)
            {

                // Properties are set through dynamic member assignment, so the JSON key names
                // match these property names exactly.
                dynamic obj = new JObject();
                obj.StockExceptionItemID = e.StockExceptionItemID;
                obj.StockExceptionID = e.StockExceptionID;
                obj.ItemID = e.ItemID;
                obj.ItemName = e.ItemName;
                obj.ItemUOMID = e.ItemUOMID;
                obj.UomLabel = e.UomLabel;
                obj.QTY = e.QTY;
                obj.Price = e.Price;
                obj.Cost  = e.Cost;
                obj.GenericName = e.GenericName;
                obj.GenericID = e.GenericID;
                obj.ItemNo = e.ItemNo;
                items.Add(obj);
            }
            return items.ToString();

        }
        public static INV_StockExceptionItemView GetStockExceptionItem(string exception_item_id, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                {
                    // This exception is caught below, so a denied read and a missing row both
                    // return null.
                    throw new Exception("Error : You don't have permission to view this page.");
                }
                // No Active filter here, so a soft-deleted item can still be fetched by id.
                INV_StockExceptionItemView data = db.INV_StockExceptionItemViews.Where(c => c.StockExceptionItemID == exception_item_id).FirstOrDefault();
                return data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string DeleteStockExceptionItem(string exception_item_id, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this page.";

                }
                // Not filtered by Active, so deleting an item that is already inactive still
                // reports success.
                var en = db.INV_StockExceptionItems.Where(c => c.StockExceptionItemID == exception_item_id).FirstOrDefault();
                if (en == null)
                {
                    throw new Exception("The record is not found.");
                }
                // Soft delete: the row stays in the table but drops out of the list query.
                en.Active = false;
                db.SubmitChanges();
                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        public static string SaveStockExceptionItem(string exception_item_id, string exception_id, string generic_id, string item_id,
            string unit, string qty, string price, string cost, string remark, string RequestID)
        {
            // Fallback conversion factor when the unit has no active conversion row.
            long piece = 1;
            try
            {
                var db = new LINQ_INVDataContext();
                var md = new LINQ_MasterDataContext();
                INV_StockExceptionItem en = new INV_StockExceptionItem();
                // A null or empty id means create, otherwise update, and each branch checks its
                // own permission.
                if (exception_item_id == "" || exception_item_id == null)
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this page.";
                    }
                    en = new INV_StockExceptionItem();
                    en.CreatedBy = RequestID;
                    en.CreatedOn = DateTime.Now;
                    en.Active = true;
                    en.StockExceptionItemID = Guid.NewGuid().ToString();
                    db.INV_StockExceptionItems.InsertOnSubmit(en);
                    // The generated id is kept so that later steps refer to the new row.
                    exception_item_id = en.StockExceptionItemID;
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this page.";

                    }
                    // Only active rows can be updated, so a soft-deleted id ends as "Error~System
                    // cannot find the record".
                    en = db.INV_StockExceptionItems.Where(c => c.StockExceptionItemID == exception_item_id && c.Active == true).FirstOrDefault();
                    if (en == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }
                CultureInfo provider = new CultureInfo("en-US");

                // If several active conversions exist for the unit, the largest factor wins.
                var conversion = md.EMR_ItemUOMConversions.Where(c => c.Active == true && c.FromUOM == unit).OrderByDescending(c => c.Conversion).Select(c => c.Conversion)
                    .FirstOrDefault();

                conversion = conversion ?? piece;
                // Example: qty "3" with a conversion of 12 gives 36, and with no conversion it
                // gives 3. A non-numeric qty throws and the method returns "Error~" with the
                // message.
                var convertedQty = (Convert.ToDecimal(qty) * conversion).ToString();


                en.StockExceptionID = exception_id;
                en.GenericID = generic_id;
                en.ItemID = item_id;
                // The raw entered quantity and unit are stored unchanged, and TotalQty holds the
                // converted amount.
                en.QTY = qty;
                en.ItemUOMID = unit;
                en.Price = price;
                en.Cost = cost;
                en.TotalQty = Convert.ToDecimal(convertedQty);
                // An encoded "%27" in the remark is turned back into an apostrophe.
                en.Remark = remark.Replace("%27", "'");
                en.ModifiedBy = RequestID;
                en.ModifiedOn = DateTime.Now;
                en.LastAction = Guid.NewGuid().ToString();
                // A new item sits in the change set as an insert, so update logging happens only
                // for edits. The changes are read here, before SubmitChanges.
                var updateobj = db.GetChangeSet().Updates.OfType<INV_StockExceptionItem>().FirstOrDefault();
                if (updateobj != null)
                {
                    var updatelist = db.INV_StockExceptionItems.GetModifiedMembers(updateobj).ToList();
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(updatelist, exception_item_id, RequestID);
                }
                db.SubmitChanges();
                // The id is returned so the caller can refer to a newly created item.
                return "Success~" + en.StockExceptionItemID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
    }
}
