/*
 * Reads, searches, creates, updates and soft-deletes brand master records through a LINQ to SQL
 * data context, checking each call against the "INVENTORY" program access rights for the given
 * RequestID. Each method opens its own data context, so no state is shared between calls beyond
 * the static program code. Read methods throw when access is refused, while save and delete catch
 * every exception and report it as an "Error~message" string; success comes back as "Success~"
 * followed by the brand ID when saving. Records are never removed: deletion clears Active, and
 * every read filters on Active being true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_MstBrand
    {
        /// <summary>
        /// Program code passed as the first argument of every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "INVENTORY";

        public static List<Mst_BrandView> GetAllBrand(string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();
            // Newest-first is not guaranteed; the list is ordered by BrandCode descending, so
            // codes sort as text.
            return dbMaster.Mst_BrandViews.Where(c => c.Active == true).OrderByDescending(c => c.BrandCode).ToList();
        }

        public static Mst_BrandView GetBrand(string Brand_id, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();
            
            // Yields null when the ID is unknown or the brand has been deactivated.
            return dbMaster.Mst_BrandViews.Where(c=>c.BrandID == Brand_id && c.Active == true).FirstOrDefault();
        }
     
        public static string DeleteBrand(string Brand_id,string user_id ,string RequestID)
        {
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            Mst_Brand of = new Mst_Brand();
            try
            {
                // The access check sits inside the try, so a refusal comes back as "Error~No
                // Access." rather than a thrown exception.
                if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete") == false)
                    throw new Exception("No Access.");

                of = new Mst_Brand();
                of = db.Mst_Brands.Where(c => c.BrandID == Brand_id  && c.Active == true).FirstOrDefault();
                if (of == null)
                    return "Error~We can't find";

                // Soft delete: the row stays in the table, and a fresh LastAction GUID marks the
                // write, as in SaveBrand.
                of.Active = false;
                of.ModifiedOn = DateTime.Now;
                of.ModifiedBy = user_id;
                of.LastAction = System.Guid.NewGuid().ToString();
                // ContinueOnConflict lets LINQ to SQL attempt all pending updates before raising a
                // conflict, which the catch turns into an error string.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

      
        public static string SaveBrand(string Brand_id, string user_id, string Brand_code,string Brand_name ,string description,string RequestID)
        {
            LINQ_MasterDataContext db;
            Mst_Brand mdb, mdbDu, cust;

            try
            {
                db = new LINQ_MasterDataContext();
                mdb = new Mst_Brand();
                mdbDu = new Mst_Brand();
               
                // An empty or null Brand_id means create, otherwise update, and each path needs
                // its own access right.
                if (Brand_id == "" || Brand_id == null)
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create") == false)
                        throw new Exception("No Access.");

                    mdb = new Mst_Brand
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        BrandID = System.Guid.NewGuid().ToString(),
                        LastAction = System.Guid.NewGuid().ToString(),
                    };
                    db.Mst_Brands.InsertOnSubmit(mdb);
                    // Brand_id is switched to the new GUID so the update log call further down
                    // receives the inserted record's ID.
                    Brand_id = mdb.BrandID;

                    // On create, any active brand already holding the code counts as a duplicate.
                    mdbDu = db.Mst_Brands.Where(c => c.BrandCode == Brand_code && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update") == false)
                        throw new Exception("No Access.");

                    // Unlike the reads, this lookup does not filter on Active, so a deactivated
                    // brand can still be edited.
                    mdb = db.Mst_Brands.Where(c => c.BrandID == Brand_id).FirstOrDefault();
                    if (mdb == null)
                        throw new Exception("System cannot find the record");

                    // On update, the record itself is excluded so keeping its own code is not a
                    // clash.
                    mdbDu = db.Mst_Brands.Where(c => c.BrandCode == Brand_code && c.BrandID != Brand_id && c.Active == true).FirstOrDefault();
                }

                if (mdbDu != null)
                {
                    int ck = 1;
                    string resultSecName = Brand_code;
                    string tcs = Brand_code;
                    bool ss = true;

                    // Tries the base code, then "code(1)", "code(2)" and so on until no active
                    // brand holds it. The suffix always goes on the original code in tcs, so "ABC"
                    // with "ABC" and "ABC(1)" taken becomes "ABC(2)", not "ABC(1)(2)".
                    while(ss== true)
                    {
                        mdbDu = db.Mst_Brands.Where(c => c.BrandCode == resultSecName && c.Active == true).FirstOrDefault();
                        if (mdbDu != null)
                        {
                            string rtss = string.Format("{0}({1})", tcs, ck++);
                            resultSecName = rtss;
                            ss = true;
                        }
                        else
                        {
                            ss = false;
                        }
                    }

                    Brand_code = resultSecName;
                }

              


                mdb.ModifiedBy = user_id;
                mdb.ModifiedOn = DateTime.Now;
                mdb.LastAction = System.Guid.NewGuid().ToString();


               
                mdb.BrandName = Brand_name;
                mdb.BrandCode = Brand_code;
                mdb.Description = description;
               


                db.SubmitChanges();


                // When the change set holds an updated Mst_Brand, its modified members are written
                // to the system update log under Brand_id and user_id.
                cust = db.GetChangeSet().Updates.OfType<Mst_Brand>().FirstOrDefault();
                if (cust != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Mst_Brands.GetModifiedMembers(cust).ToList(), Brand_id, user_id))
                    {

                    }
                }

               

                

                return "Success~" + mdb.BrandID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        

        #region JSON Condition
        public static string GetAllBrandJSON(string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");

            LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();
            // Projects to four fields so the serialized JSON carries only ID, name, code and
            // description values; other properties stay at their defaults.
            List<Mst_BrandView> ventity = dbMaster.Mst_BrandViews.Where(c => c.Active == true).OrderByDescending(c => c.BrandCode).Select(c => new Mst_BrandView
            {
                BrandID=c.BrandID,
                BrandName=c.BrandName,
                BrandCode = c.BrandCode,
                Description = c.Description,
            }).ToList();
            string JSONcondition = new JavaScriptSerializer().Serialize(ventity);
            return JSONcondition;
        }


        public static string do_single_search(string search_text, string RequestID)
        {
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
                throw new Exception("No Access.");
            LINQ_MasterDataContext dbMaster = new LINQ_MasterDataContext();
            // Matches search_text as a substring of code, name or description among active brands
            // only.
            List<string> FindResult = dbMaster.Mst_Brands.Where(c => (c.BrandCode.Contains(search_text) || c.BrandName.Contains(search_text) || c.Description.Contains(search_text))
            && c.Active == true).Select(c => c.BrandID).ToList();
            // Exactly one hit returns "1~" plus its BrandID; zero or several return "0~" with a
            // count formatted by "N0", for example 1234 becomes "1,234" under a culture that
            // groups with commas.
            if (FindResult.Count == 1)
            {
                return "1~" + FindResult[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", FindResult.Count.ToString("N0"));
            }
        }
        #endregion



    }
}
