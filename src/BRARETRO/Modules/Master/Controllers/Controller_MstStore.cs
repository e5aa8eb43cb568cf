/*
 * Manages store master records through static methods that each open their own LINQ to SQL data
 * context, so calls share no state beyond the access program code. Every method first asks
 * Controller_User_Access whether the request may read, create, update or delete under that code.
 * Reads return active rows from the store view, either as objects or as a JSON string. Writes go
 * to the store table and report back as "Success~…" or "Error~…" strings. Deleting only clears the
 * Active flag, so a deleted store disappears from every read here but stays in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.Master.LINQS;
using System.Web.Script.Serialization;
using System.Data.Linq;
using System.Data.OleDb;
using System.Data;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstStore
    {
        /// <summary>
        /// Program code sent with every access check in this class; the action string passed
        /// alongside it ("read", "create", "update" or "delete") picks the permission.
        /// </summary>
        private static string AccessProgramCode = "MASTER";

        public static List<Mst_StoreView> GetAllStore(string RequestID)
        {
            // Denied access throws here instead of returning an error string, unlike the save and
            // delete methods. Stores are sorted by code in descending order.
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            return (from c in lguid.Mst_StoreViews where c.Active == true orderby c.StoreCode descending select c).ToList();
        }
        public static Mst_StoreView GetStore(string Store_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            // Returns null when the ID is unknown or the store has been soft-deleted.
            return (from c in lguid.Mst_StoreViews where c.StoreID == Store_id && c.Active == true select c).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete that keeps the row and sets Active to false. A missing or already inactive
        /// store yields "Error~We can't find" without writing anything. Denied access and database
        /// failures are caught and returned as "Error~" plus the exception message.
        /// </summary>
        public static string DeleteStore(string Store_id, string user_id, string RequestID)
        {
            var lgu = new LINQ_MasterDataContext();
            string sret = "";
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");
                Mst_Store lg = new Mst_Store();
                lg = (from c in lgu.Mst_Stores where c.StoreID == Store_id && c.Active == true select c).FirstOrDefault();
                if (lg == null)
                {
                    sret = "Error~We can't find";
                    return sret;
                }

                lg.Active = false;
                
                lg.ModifiedOn = System.DateTime.Now;
                lg.ModifiedBy = user_id;
                // A fresh GUID in LastAction is stamped on every delete and save of the row.
                lg.LastAction = System.Guid.NewGuid().ToString();
                // ContinueOnConflict makes SubmitChanges try every pending change before reporting
                // conflicts, but only this one row is pending here.
                lgu.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                sret = "Success~";
            }
            catch (Exception ex)
            {
                sret = "Error~" + ex.Message;
            }
            return sret;
        }

        /// <summary>
        /// Handles both insert and update. An empty or null Store_id means insert; any other value
        /// updates the row with that ID. On success it returns "Success~" plus the store ID, which
        /// for a new row is the GUID generated below.
        /// </summary>
        public static string SaveStore(string Store_id, string user_id, string Store_code, string Store_name, string place_row, string place_column, string description, string RequestID)
        {
            try
            {
                var lgu = new LINQ_MasterDataContext();
                Mst_Store lg = new Mst_Store();

                if (Store_id == "" || Store_id == null)
                {

                    // Before inserting, looks for an active store that already uses this code. A
                    // new row is created only when none is found.
                    lg = (from c in lgu.Mst_Stores where c.StoreCode == Store_code && c.Active == true && (Store_id == "" || (Store_id != "" && c.StoreID != Store_id)) select c).FirstOrDefault();
                    if (lg == null)
                    {
                        // Create permission is checked only on the insert path, and only after the
                        // duplicate lookup has run.
                        if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                        lg = new Mst_Store
                        {
                            CreatedBy = user_id,
                            CreatedOn = System.DateTime.Now,
                            Active = true,
                            StoreID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        // InsertOnSubmit only queues the new row. The shared assignments below
                        // fill in its fields before the single SubmitChanges call writes it.
                        lgu.Mst_Stores.InsertOnSubmit(lg);
                        Store_id = lg.StoreID;
                    }
                    else
                    {
                        if (lg.StoreCode == Store_code)
                        {
                            return "Error~Duplicate Store Code";
                        }
                    }
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    // This lookup does not filter on Active, so an inactive store can still be
                    // edited by its ID.
                    lg = (from c in lgu.Mst_Stores where c.StoreID == Store_id select c).FirstOrDefault();
                    if (lg == null) throw new Exception("System cannot find the record");
                }
                
                    

                lg.ModifiedBy = user_id;
                lg.ModifiedOn = System.DateTime.Now;
                lg.LastAction = System.Guid.NewGuid().ToString();
                lg.StoreName = Store_name;
                lg.StoreCode = Store_code;
                decimal place_c = 0;
                // TryParse leaves the value at 0 on empty or unparsable input. "abc" therefore
                // saves as 0 instead of failing the save, while "12" saves as 12.
                decimal.TryParse(place_column, out place_c);
                lg.PlaceColumn = place_c;
                decimal place_r = 0;
                decimal.TryParse(place_row, out place_r);
                lg.PlaceRow = place_r;
                lg.Description = description;
                
                lgu.SubmitChanges();
                return "Success~" + lg.StoreID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllStoreJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            var lguid = new LINQ_MasterDataContext();
            List<Mst_StoreView> lg = (from c in lguid.Mst_StoreViews where c.Active == true orderby c.StoreCode descending select c)
                .Select(c => new Mst_StoreView
                {
                    StoreID = c.StoreID,
                    StoreName = c.StoreName,
                    StoreCode = c.StoreCode,
                    PlaceRow = c.PlaceRow,
                    PlaceColumn = c.PlaceColumn,
                    Description = c.Description
                }).ToList();
            // Fields left out of the projection, such as Active, appear in the JSON with their
            // default values.
            string res = new JavaScriptSerializer().Serialize(lg);
            return res;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_MstStore.AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            var lguid = new LINQ_MasterDataContext();
            var lRet = (from c in lguid.Mst_Stores
                        where (c.StoreCode.Contains(search_text) || c.StoreName.Contains(search_text)) && c.Active == true
                        select c.StoreID).ToList();

            // Contains is matched against both code and name. A single match returns "1~" plus its
            // ID so the caller can open that record. Zero or several matches return "0~" with a
            // count; for example, 1234 matches read "Found 1,234 record(s)." under an English
            // culture.
            if (lRet.Count == 1)
            {
                return "1~" + lRet[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", lRet.Count.ToString("N0"));
            }
        }
    }
}
