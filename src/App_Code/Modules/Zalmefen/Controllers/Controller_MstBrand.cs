/*
 * Reads, soft-deletes, saves and searches brand records, and each method opens its own LINQ to SQL
 * data context, so calls share no state. Reads use the brand view and keep only rows whose Active
 * flag is true, so a brand removed by DeleteBrand disappears from them. Writes and searches answer
 * with text that holds a status, a tilde and a payload.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstBrand
    {
        public static List<Mst_BrandView> GetAllBrand(string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            return dc.Mst_BrandViews.Where(c => c.Active == true).OrderBy(c => c.BrandCode).ToList();
        }
        public static Mst_BrandView GetBrand(string Brand_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            return dc.Mst_BrandViews.Where(c => c.BrandID == Brand_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Marks the brand inactive and stamps who changed it and when, returning "Success~" or
        /// "Error~" with a reason.
        /// </summary>
        public static string DeleteBrand(string Brand_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            try
            {
                var Brand = new Mst_Brand();
                // Only an active row matches, so deleting the same ID a second time gives the
                // not-found error.
                Brand = dc.Mst_Brands.Where(c => c.BrandID == Brand_id && c.Active == true).FirstOrDefault();
                if (Brand == null)
                {
                    return "Error~We can't find";
                }
                Brand.Active = false;
                Brand.ModifiedOn = DateTime.Now;
                Brand.ModifiedBy = user_id;
                Brand.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict every pending change is attempted before a
                // ChangeConflictException is raised, and the catch below turns that exception into
                // an error string.
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Inserts when Brand_id is empty or null and updates otherwise; it answers "Success~" plus
        /// the brand ID, or "Error~" plus a message.
        /// </summary>
        public static string SaveBrand(string Brand_id, string user_id, string Brand_code, string Brand_name, string description, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
                var Brand = new Mst_Brand();
                if (Brand_id == "" || Brand_id == null)
                {
                    Brand = dc.Mst_Brands.Where(c => c.BrandCode == Brand_code && c.Active == true && (Brand_id == "" || (Brand_id != "" && c.BrandID != Brand_id))).FirstOrDefault();
                    if (Brand == null)
                    {      // insert mode
                        Brand = new Mst_Brand
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            BrandID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        dc.Mst_Brands.InsertOnSubmit(Brand);
                        Brand_id = Brand.BrandID;
                    }
                    else
                    {
                        // The lookup above matches only active brands with this code, so reaching
                        // here means the code is taken and nothing is written.
                        if (Brand.BrandCode == Brand_code)
                        {
                            return "Error~Duplicate Brand Code";
                        }
                    }
                }
                else
                {
                    // The update lookup ignores Active, so a deactivated brand can still be
                    // edited; it stays inactive because Active is not set below.
                    Brand = dc.Mst_Brands.Where(c => c.BrandID == Brand_id).FirstOrDefault();
                    if (Brand == null)
                        throw new Exception("System cannot find the record");
                    // update mode
                }
                Brand.ModifiedBy = user_id;
                Brand.ModifiedOn = DateTime.Now;
                Brand.LastAction = Guid.NewGuid().ToString();
                
                Brand.BrandName = Brand_name;
                Brand.BrandCode = Brand_code;
                Brand.Description = description;

                // Updates lists only loaded entities whose values changed and not the pending
                // insert, so only the edit path writes an update log; an edit always qualifies
                // because ModifiedOn and LastAction change.
                var modifiedTrack = (Mst_Brand)(dc.GetChangeSet().Updates.OfType<Mst_Brand>().FirstOrDefault());
                if (modifiedTrack != null)
                {
                    // The modified-member list is read before SubmitChanges, because submitting
                    // clears the change tracking that holds the original values.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(dc.Mst_Brands.GetModifiedMembers(modifiedTrack).ToList(), Brand_id, user_id))
                    {
                    }
                }
                dc.SubmitChanges();
                return "Success~" + Brand.BrandID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Serializes active brands to a JSON array sorted by code in descending order, copying
        /// only the ID, name, code and description into each item.
        /// </summary>
        public static string GetAllBrandJSON(string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            var result = dc.Mst_BrandViews.Where(c => c.Active == true).OrderByDescending(c => c.BrandCode).Select(c => new Mst_BrandView()
            {
                BrandID = c.BrandID,
                BrandName = c.BrandName,
                BrandCode = c.BrandCode,
                Description = c.Description
            }).ToList();

            var json = new JavaScriptSerializer().Serialize(result);
            return json;
        }
        /// <summary>
        /// Matches active brands whose code or name contains the text; exactly one match returns
        /// "1~" and its ID, and any other count returns text such as "0~Found 3 record(s)."
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            List<string> tmp_result = dc.Mst_Brands.Where(c => (c.BrandCode.Contains(search_text) || c.BrandName.Contains(search_text)) && c.Active == true)
                                             .Select(c => c.BrandID).ToList();
            if (tmp_result.Count == 1)
            {
                return "1~" + tmp_result[0];
            }
            return String.Format("0~Found {0} record(s).", tmp_result.Count.ToString("N0"));
        }
    }
}
