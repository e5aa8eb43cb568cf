/*
 * Manages brand master records. Each method opens its own LINQ_MasterDataContext and asks
 * Controller_User_Access.CheckProgramAccess whether the caller has the read, create, update or
 * delete right for the shared program code. It then reads Mst_BrandViews or changes Mst_Brands.
 * Deleting is soft: Active is set to false, and every read and search shown here filters on Active
 * == true. Write methods report their outcome as a "Success~" or "Error~" string with a payload
 * after the tilde, while read methods let a failed access check throw.
 */
using BRARETRO.Modules.Master.LINQS;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstBrand
    {
        /// <summary>
        /// Program key passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        public static System.Collections.Generic.List<BRARETRO.Modules.Master.LINQS.Mst_BrandView> GetAllBrand(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Sorted by code descending, so "B02" comes before "B01".
            return db.Mst_BrandViews.Where(c => c.Active == true).OrderByDescending(c => c.BrandCode).ToList();
        }

        public static BRARETRO.Modules.Master.LINQS.Mst_BrandView GetBrand(string Brand_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Yields null when no active brand has this ID, including soft-deleted ones.
            return db.Mst_BrandViews.Where(c => c.BrandID == Brand_id && c.Active == true).FirstOrDefault();
        }

        public static string DeleteBrand(string Brand_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            try
            {
                // Because this check sits inside the try, a denial comes back as "Error~No
                // Access." rather than as an exception.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");

                BRARETRO.Modules.Master.LINQS.Mst_Brand tb = new LINQS.Mst_Brand();
                tb = db.Mst_Brands.Where(c => c.BrandID == Brand_id && c.Active == true).FirstOrDefault();

                if (tb == null) return "Error~We can't find";

                // The row stays in the table; it only drops out of the Active-filtered reads.
                tb.Active = false;
                tb.ModifiedOn = System.DateTime.Now;
                tb.ModifiedBy = user_id;
                // Each save and delete stamps a fresh GUID here.
                tb.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict tries every pending update and then throws
                // ChangeConflictException if any conflicted; the handler below turns that into
                // "Error~" plus its message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveBrand(string Brand_id, string user_id, string Brand_code, string Brand_name, string description, string RequestID)
        {
            try
            {
                LINQ_MasterDataContext db = new LINQ_MasterDataContext();
                BRARETRO.Modules.Master.LINQS.Mst_Brand tb = new BRARETRO.Modules.Master.LINQS.Mst_Brand();

                // An empty or null ID means create a new record; any other value means update the
                // record with that ID.
                if (Brand_id == "" || Brand_id == null)
                {
                    // Finds any active brand that already uses Brand_code.
                    tb = db.Mst_Brands.Where(c => c.BrandCode == Brand_code && c.Active == true && (Brand_id == "" || (Brand_id != "" && c.BrandID != Brand_id))).FirstOrDefault();

                    if (tb == null)
                    {
                        // Create access is checked only after no duplicate is found, so a
                        // duplicate code returns its error before any permission check.
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");

                        tb = new LINQS.Mst_Brand() { CreatedBy = user_id, CreatedOn = System.DateTime.Now, Active = true, BrandID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        db.Mst_Brands.InsertOnSubmit(tb);
                        // The new ID is generated here as a GUID string, not by the database.
                        Brand_id = tb.BrandID;
                    }
                    else
                    {
                        if (tb.BrandCode == Brand_code)
                            return "Error~Duplicate Brand Code";
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");

                    // The update lookup matches by ID alone, without the Active filter.
                    tb = db.Mst_Brands.Where(c => c.BrandID == Brand_id).FirstOrDefault();

                    if (tb == null) throw new Exception("System cannot find the record");
                }

                // From here on, tb is either the new inserted row or the loaded existing one, so
                // both paths share these assignments.
                tb.ModifiedBy = user_id;
                tb.ModifiedOn = System.DateTime.Now;
                tb.LastAction = Guid.NewGuid().ToString();

                tb.BrandName = Brand_name;
                tb.BrandCode = Brand_code;
                tb.Description = description;

                db.SubmitChanges();

                // The caller gets the new or existing ID, for example "Success~" followed by the
                // GUID.
                return "Success~" + tb.BrandID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllBrandJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Only four fields are copied into fresh view objects, so the JSON carries these
            // values and leaves other view properties at their defaults.
            var tb = db.Mst_BrandViews.Where(c => c.Active == true).OrderByDescending(c => c.BrandCode).Select(c => new
                    BRARETRO.Modules.Master.LINQS.Mst_BrandView
            {
                BrandID = c.BrandID,
                BrandName = c.BrandName,
                BrandCode = c.BrandCode,
                Description = c.Description,
            }
            ).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer serializer =
            new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(tb);

            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Contains becomes a substring LIKE match on code or name, and only the IDs are
            // fetched.
            var tb = db.Mst_Brands.Where(c => (c.BrandCode.Contains(search_text) || c.BrandName.Contains(search_text)) && c.Active == true).Select(c => c.BrandID).ToList();

            // Exactly one match gives "1~" plus its ID. Zero or several give a count message, for
            // example 1234 matches gives "0~Found 1,234 record(s)." under an en-US culture.
            if (tb.Count == 1)
            {
                return "1~" + tb[0];
            }
            else
            {
                return "0~" + string.Format("Found {0} record(s).", tb.Count.ToString("N0"));
            }
        }
    }
}
