/*
 * Serves item expiry records. It reads active rows from a view, soft-deletes a row, and creates or
 * updates a row with change logging. It also builds JSON lists for one stock-in item and for items
 * expiring within three months, and totals one named store's balance across items that share a
 * code. Every public method first checks program access under one shared code, passing the
 * operation name. Each call opens its own data contexts, so nothing is shared between calls except
 * that constant. The two list readers throw when access is denied, while the other methods return
 * an error string instead.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_ExpireIn
    {
        /// <summary>
        /// Program code passed to every access check in this class, with "read", "create", "update"
        /// or "delete" as the operation.
        /// </summary>
        static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Returns all active rows ordered by CreatedOn ascending, so the oldest comes first;
        /// soft-deleted rows are excluded.
        /// </summary>
        public static List<INV_ExpireInView> GetAllExpireIn(string RequestID)
        {
            //Valid user access
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                //show error message
                throw (new Exception("Error : You don't have permission to view this page"));
            }

            // The query runs when ToList is called, against a context created just for this call.
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            return db.INV_ExpireInViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();

        }


        /// <summary>
        /// Returns null when no active row has this id, including a row that DeleteExpireIn has
        /// already deactivated.
        /// </summary>
        public static INV_ExpireInView GetExpireIn(string expirein_id, string RequestID)
        {
            //Valid user access
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                //show error message
                throw (new Exception("Error : You don't have permission to view this page"));
            }

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            return db.INV_ExpireInViews.Where(c => c.ItemExpireID == expirein_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete that returns "Success~" or an error string and never throws; the permission
        /// check sits inside the try, so an access-check exception also becomes an "Error~"
        /// message.
        /// </summary>
        public static string DeleteExpireIn(string expirein_id, string user_id, string RequestID)
        {
            LINQ_INVDataContext db = new LINQ_INVDataContext();
            INV_ExpireIn expirein = new INV_ExpireIn();
            try
            {
                //Valid user access
                if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                {
                    //show error message
                    return "Error : You don't have permission to delete this record.";
                }

                // Only active rows match, so a second delete of the same id returns the not-found
                // message.
                expirein = db.INV_ExpireIns.Where(c => c.ItemExpireID == expirein_id && c.Active == true).FirstOrDefault();

                if (expirein == null)
                {
                    return "Error~We can't find";
                }

                // Clearing Active hides the row from every read in this class, since all of them
                // filter on Active.
                expirein.Active = false;
                expirein.ModifiedOn = System.DateTime.Now;
                expirein.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every change, here and in SaveExpireIn.
                expirein.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending update before reporting
                // conflicts; a ChangeConflictException is caught below and returned as text.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                //return error message
                return "Error~" + ex.Message;
            }
        }



        /// <summary>
        /// Creates a row when expirein_id is null or empty, otherwise updates the row with that id;
        /// on success returns "Success~" followed by the row id.
        /// </summary>
        public static string SaveExpireIn(string expirein_id, string user_id,
            string expiredate, string qty, string Remark, string stockInItemID, string RequestID)
        {
            try
            {
                LINQ_INVDataContext db = new LINQ_INVDataContext();
                INV_ExpireIn expirein = new INV_ExpireIn();
                INV_ExpireIn objOld = new INV_ExpireIn();

                if (expirein_id == "" || expirein_id == null)
                {
                    //Valid user access
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                    {
                        //show error message
                        return "Error : You don't have permission to create this record.";
                    }


                    // CreatedBy, CreatedOn and Active are set only on this create path, and the id
                    // is a new GUID string.
                    expirein = new INV_ExpireIn
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ItemExpireID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString()
                    };
                    // InsertOnSubmit only queues the row; nothing is written until SubmitChanges
                    // below.
                    db.INV_ExpireIns.InsertOnSubmit(expirein);
                    // Reassigned so the log call and the rest of the method use the generated id.
                    expirein_id = expirein.ItemExpireID;
                }
                else
                {
                    //Valid user access
                    if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                    {
                        //show error message
                        return "Error : You don't have permission to update this record.";
                    }

                    // This lookup does not filter on Active, so a soft-deleted row can still be
                    // updated; a missing row throws and is returned as "Error~System cannot find
                    // the record".
                    expirein = db.INV_ExpireIns.Where(c => c.ItemExpireID == expirein_id).FirstOrDefault();
                    //check new record
                    if (expirein == null) throw (new Exception("System cannot find the record"));
                }
                CultureInfo ci = new CultureInfo("en-US");
                expirein.ModifiedBy = user_id;
                expirein.ModifiedOn = DateTime.Now;
                expirein.LastAction = Guid.NewGuid().ToString();
                DateTime date;
                // The result of TryParseExact is ignored: input not in exact yyyy-MM-dd form, such
                // as one with slashes instead of dashes, leaves date at default(DateTime), and
                // that value is stored.
                DateTime.TryParseExact(expiredate, "yyyy-MM-dd", ci, DateTimeStyles.None, out date);
                decimal Qty = 0;
                // Parsed with the current culture; unparsable text such as "abc" leaves Qty at 0,
                // while "12.5" gives 12.5 under a culture that uses a dot separator.
                decimal.TryParse(qty, out Qty);
                expirein.Qty = Qty;
                expirein.StockInItemID = stockInItemID;
                expirein.ExpireDate = date;
                // The literal "undefined" is stored as an empty string; any other value, including
                // null, is stored as given.
                expirein.Remark = (Remark == "undefined" ? "" : Remark);

                // A new row is listed under Inserts, not Updates, so objOld is null on create and
                // only updates are logged; on update it is the single row this context has loaded.
                objOld = db.GetChangeSet().Updates.OfType<INV_ExpireIn>().FirstOrDefault();

                if (objOld != null)
                {
                    //write log
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.INV_ExpireIns.GetModifiedMembers(objOld).ToList(), expirein_id, user_id);
                }

                db.SubmitChanges();


                return "Success~" + expirein.ItemExpireID;

            }
            catch (Exception ex)
            {
                //return error message
                return "Error~" + ex.Message;
            }

        }

        /// <summary>
        /// Builds a JSON array string of the active expiry rows for one stock-in item; an empty
        /// match gives "[]", and denied access returns a plain message rather than JSON.
        /// </summary>
        public static string GetAllExpireInJSONByStockIntem(string RequestID, string StockInItemID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                //show error message
                return "Error : You don't have permission to view this record.";
            }

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            var expireIns = db.INV_ExpireInViews.Where(c => c.Active == true && c.StockInItemID == StockInItemID).
                Select(c => new INV_ExpireInView
                {
                    ItemExpireID = c.ItemExpireID,
                    ExpireDate = c.ExpireDate,
                    Qty = c.Qty,
                    Remark = c.Remark,
                    NewItemID = c.NewItemID,
                    StockInItemID = c.StockInItemID,
                    StockflowID = c.StockflowID,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            Newtonsoft.Json.Linq.JArray jsonArr = new Newtonsoft.Json.Linq.JArray();
            foreach (var record in expireIns)
            {
                // A dynamic JObject adds a property on each assignment, so the JSON keys appear in
                // this order.
                dynamic jsonObj = new Newtonsoft.Json.Linq.JObject();
                jsonObj.ItemExpireID = record.ItemExpireID;

                jsonObj.ExpireDate = record.ExpireDate;
                jsonObj.Qty = record.Qty;
                jsonObj.Remark = record.Remark;
                jsonObj.NewItemID = record.NewItemID;
                jsonObj.StockInItemID = record.StockInItemID;
                jsonObj.StockflowID = record.StockflowID;
                jsonArr.Add(jsonObj);

            }
            return jsonArr.ToString();
        }

        /// <summary>
        /// Lists in-stock items that expire within the next three months, grouped by each active
        /// station of the requesting user, as a JSON array string.
        /// </summary>
        public static string GetExpireWithThreemonthItem(string RequestID)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_INVDataContext db = new LINQ_INVDataContext();
            LINQ_EMRDataContext db2 = new LINQ_EMRDataContext();

            // RequestID is used as the UserID here, so results cover only stations this user is
            // actively assigned to.
            var stationUsers = db2.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
            // Window from now to now plus three months, inclusive at both ends; already expired
            // items are excluded.
            var expireItems = db.INV_ExpireUniqRecordViews.Where(c => c.ExpireDate >= DateTime.Now && c.ExpireDate <= DateTime.Now.AddMonths(3)).ToList();

            Newtonsoft.Json.Linq.JArray jsonArr = new Newtonsoft.Json.Linq.JArray();

            if (stationUsers != null)
            {
                foreach (var Station_Record in stationUsers)
                {
                    // Collects at most one entry per ItemID for the current station and is
                    // recreated for each station, so the same item can appear once per station.
                    List<dynamic> List = new List<dynamic>();
                    // Only active locations of type "Warehouse" for this station are checked for
                    // store balances.
                    var lst = db2.EMR_StationLocationViews.Where(l => l.Active &&
                    l.StationID == Station_Record.StationID && l.LocationType == "Warehouse").ToList();
                    foreach (var lstR in lst)
                    {
                        foreach (var Res in expireItems)
                        {
                            // Closing balance for this item at this location as of now; only the
                            // first summary row is used.
                            var result = db.INV_Stock_Flow_Summary(
                               DateTime.Now,
                               DateTime.Now,
                               Res.NewItemID,
                               lstR.LocationID,
                               "",
                               "",
                               Station_Record.StationID,
                               ""
                               ).FirstOrDefault();
                            // A null result or a closing balance of zero or less skips the item.
                            if (result?.Closing > 0)
                            {
                                // The first location with stock creates the entry, and later
                                // locations only overwrite MainStore or SubStore. If there are two
                                // MainStore locations holding 5 and then 3, the entry shows 3, not
                                // 8.
                                if (List.FirstOrDefault(x => x.ItemID == result.ItemID) == null)
                                {
                                    dynamic jsonObj = new Newtonsoft.Json.Linq.JObject();
                                    jsonObj.ItemID = result.ItemID;
                                    jsonObj.ItemName = result.ItemName;
                                    jsonObj.ExpireDate = Res.ExpireDate;
                                    // Days truncates the remaining time before 1 is added, so an
                                    // expiry 10.5 days away gives "11"; ExpireDate is nullable,
                                    // hence .Value on the difference.
                                    jsonObj.DayLeft = ((Res.ExpireDate - DateTime.Now).Value.Days + 1).ToString();
                                    // A location group other than "MainStore" or "SubStore"
                                    // creates the entry with 0 in both fields.
                                    jsonObj.MainStore = (lstR.LocationGroup == "MainStore" ? result.Closing : 0);
                                    jsonObj.SubStore = (lstR.LocationGroup == "SubStore" ? result.Closing : 0);
                                    // Placeholder that the station-wide pass below fills in.
                                    jsonObj.TotalQty = 0;
                                    jsonObj.StationName = lstR.StationName;
                                    List.Add(jsonObj);
                                }
                                else
                                {
                                    if (lstR.LocationGroup == "MainStore")
                                    {
                                        List.FirstOrDefault(x => x.ItemID == result.ItemID).MainStore = result.Closing;
                                    }
                                    else if (lstR.LocationGroup == "SubStore")
                                    {
                                        List.FirstOrDefault(x => x.ItemID == result.ItemID).SubStore = result.Closing;
                                    }
                                }
                            }
                        }
                    }
                    // Second pass with an empty location gives the station-wide closing balance;
                    // only items already found in a warehouse get a TotalQty, so stock held only
                    // elsewhere is not listed.
                    foreach (var Res in expireItems)
                    {
                        var result = db.INV_Stock_Flow_Summary(
                         DateTime.Now,
                         DateTime.Now,
                         Res.NewItemID,
                         "",
                         "",
                         "",
                         Station_Record.StationID,
                         ""
                         ).FirstOrDefault();
                        if (result?.Closing > 0)
                        {
                            if (List.FirstOrDefault(x => x.ItemID == result.ItemID) != null)
                            {
                                List.FirstOrDefault(x => x.ItemID == result.ItemID).TotalQty = result.Closing;
                            }
                        }
                    }
                    // Appends this station's entries to the overall result in the order they were
                    // found.
                    foreach (var item in List)
                    {
                        jsonArr.Add(item);
                    }
                }

            }

            return jsonArr.ToString();
        }



        /// <summary>
        /// Returns, as a string, the total positive closing balance at the store location named by
        /// the ClinicTypeName literal, summed over every active item that shares the given item's
        /// ItemCode; error messages are returned as strings.
        /// </summary>
        public static string GetAhloneStoreBalance(string itemId, string requestId)
        {
            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(
                AccessProgramCode, requestId, "read") == false)
                return "Error: You don't have permission to view this record.";

            var inventoryDb = new LINQ_INVDataContext();
            var emrDb = new LINQ_EMRDataContext();
            var masterDb = new LINQ_MasterDataContext();

            // If several active locations carry this name, only the first one returned is used.
            var ahloneStoreRecord = (
                emrDb.EMR_StationLocationViews.Where(c => c.Active == true &&
                c.ClinicTypeName == "Ahlone Store")).FirstOrDefault();

            if (ahloneStoreRecord == null)
                return "Error: Ahlone Store not found or is inactive.";

            var targetRecord = (
                masterDb.EMR_ItemVIews.Where(c => c.Active == true && c.ItemID == itemId)).FirstOrDefault();


            if (targetRecord == null)
                return "Error: Item not found.";

            // The list includes the requested item itself, so a code shared by three active items
            // gives three balance lookups.
            var relatableRecords = (masterDb.EMR_ItemVIews.Where(c => c.Active == true
                                    && c.ItemCode == targetRecord.ItemCode)).ToList();

            int ItemQty = 0;
            foreach (var Res in relatableRecords)
            {
                var result = inventoryDb.INV_Stock_Flow_Summary_By_Item(
                DateTime.Now,
                DateTime.Now,
                Res.ItemID,
                ahloneStoreRecord.LocationID,
                ""
                ).FirstOrDefault();

                if (result?.Closing > 0)
                {
                    // If Closing holds a fraction, the int cast drops it for each item, so
                    // balances of 2.7 and 1.6 add up to 3.
                    ItemQty = ItemQty + (int)result.Closing;
                }
            }

            // Only positive balances are added, so this returns the total or "0" when no related
            // item has stock there.
            return ItemQty > 0 ? ItemQty.ToString() : "0";
        }
    }
}
