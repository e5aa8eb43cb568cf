/*
 * Reads, searches and saves warehouse records through a LINQ to SQL data context, creating a fresh
 * context in each method so no state is shared between calls. Only rows with Active set are
 * returned by listing, single lookup, deletion and search, and deletion clears that flag rather
 * than removing the row. Write and search methods report results as a "Status~payload" string, and
 * exceptions in the write paths are caught and returned in that form.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_OrdWarehouse
    {
        public static string GetAllWarehouseJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Sorted by name so the JSON array comes out in display order, with soft-deleted
            // warehouses left out.
            List<ORD_Warehouse> q = db.ORD_Warehouses.Where(c => c.Active == true).OrderBy(c => c.WarehouseName).ToList();


            // Each element carries only WarehouseID, WarehouseName and WarehouseAddress, and an
            // empty table yields "[]".
            dynamic json_list = new JArray();

            foreach (var i in q)
            {
                dynamic json = new JObject();
                json.WarehouseID = i.WarehouseID;
                json.WarehouseName = i.WarehouseName;
                json.WarehouseAddress = i.WarehouseAddress;

                json_list.Add(json);
            }

            return json_list.ToString();
        }
        public static LINQs.ORD_WarehouseView GetWarehouse(string warehouse_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Returns null when no active view row has this ID, including after DeleteWarehouse
            // has cleared Active.
            return db.ORD_WarehouseViews.Where(c => c.WarehouseID == warehouse_id && c.Active == true).FirstOrDefault();
        }

        public static string DeleteWarehouse(string warehouse_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            try
            {
                LINQs.ORD_Warehouse q = new LINQs.ORD_Warehouse();

                q = db.ORD_Warehouses.Where(c => c.WarehouseID == warehouse_id && c.Active == true).FirstOrDefault();

                if (q == null)
                {
                    return "Error~We can't find";

                }
                else
                {

                    // Soft delete: the row stays in the table but drops out of every
                    // Active-filtered query here, so a second delete of the same ID takes the null
                    // branch above.
                    q.Active = false;
                    q.ModifiedOn = DateTime.Now;
                    q.ModifiedBy = RequestID;
                    q.LastAction = Guid.NewGuid().ToString();

                    // ContinueOnConflict lets LINQ to SQL attempt every pending change before
                    // reporting conflicts, and any exception becomes an Error~ string below.
                    db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                    return "Success~";

                }
            }
            catch (Exception ee)
            {

                return "Error~" + ee.Message;
            }


        }
        public static string SaveWarehouse(string warehouse_id, string name, string address, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                LINQs.ORD_Warehouse q = new LINQs.ORD_Warehouse();

                // An empty or null ID means create, so the new record gets a GUID string as its ID
                // and that ID is returned to the caller.
                if (warehouse_id == "" || warehouse_id == null)
                {
                    q = db.ORD_Warehouses.Where(c => c.Active == true && c.WarehouseID == warehouse_id).FirstOrDefault();

                    if (q == null)
                    {
                        q = new LINQs.ORD_Warehouse
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            WarehouseID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()

                        };



                        db.ORD_Warehouses.InsertOnSubmit(q);

                        warehouse_id = q.WarehouseID;



                    }
                }
                else
                {

                    // Unlike the other lookups this does not filter on Active, so saving a
                    // soft-deleted warehouse edits it without reactivating it.
                    q = db.ORD_Warehouses.Where(c => c.WarehouseID == warehouse_id).FirstOrDefault();

                    if (q == null) throw new Exception("System cannot find the record");


                }


                q.WarehouseName = name;
                q.WarehouseAddress = address;
                q.ModifiedBy = RequestID;
                q.ModifiedOn = DateTime.Now;
                q.LastAction = System.Guid.NewGuid().ToString();

                // A newly inserted warehouse sits in Inserts, not Updates, so the update log is
                // written only when an existing record is edited. This has to run before
                // SubmitChanges, which clears the pending change set.
                var updateds = db.GetChangeSet().Updates.OfType<LINQs.ORD_Warehouse>().FirstOrDefault();
                if (updateds != null)
                {
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(
                                        db.ORD_Warehouses.GetModifiedMembers(updateds).ToList(),
                                        warehouse_id,
                                        RequestID);
                }

                db.SubmitChanges();

                return "Success~" + q.WarehouseID;




            }
            catch (Exception ee)
            {
                return "Error~" + ee.Message;

            }
        }

        public static string do_single_search(string search_text, string RequestID)
        {

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Matches a substring of either the name or the address among active warehouses and
            // collects only their IDs.
            List<string> res = db.ORD_WarehouseViews.Where(c => (c.WarehouseName.Contains(search_text) || c.WarehouseAddress.Contains(search_text)) && c.Active == true).Select(c => c.WarehouseID).ToList();

            // Exactly one hit returns "1~" and that ID. Zero or several hits return "0~" with an
            // N0-formatted count, so 1234 matches read "Found 1,234 record(s)." under an en-US
            // culture.
            if (res.Count == 1)
            {
                return "1~" + res[0];


            }
            else
            {
                return string.Format("0~Found {0} record(s).", res.Count.ToString("N0"));
            }


        }

    }
}
