/*
 * Category records are read, soft-deleted and saved through a LINQ to SQL data context, with
 * results passed back as JSON or as "Status~detail" strings. Each method creates its own data
 * context, so no tracked state is shared between calls. A category stays in storage after
 * deletion; every read filters on Active. When a save changes an existing row, its changed members
 * are sent to the system log before submitting.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using System;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Category
    {
        /// <summary>
        /// Lists active categories newest first as a JSON array of objects with four fields; when
        /// none are active the result is "[]".
        /// </summary>
        public static string GetAllCategoryJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            var categories = bcc.Zalmefen_CategoryViews.Where(c => c.Active == true)
                                                   .OrderByDescending(c => c.CreatedOn).ToList();
            dynamic categories_Json = new JArray();
            foreach (var c in categories)
            {
                dynamic item = new JObject();
                item.CategroyID = c.CategroyID;
                item.CategoryName = c.CategoryName;
                item.CategoryName_Uni = c.CategoryName_Uni;
                item.Remark = c.Remark;
                categories_Json.Add(item);
            }
            return categories_Json.ToString();
        }

        /// <summary>
        /// Returns null when no active category has this id.
        /// </summary>
        public static Zalmefen_CategoryView GetCategory(string category_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            var category = bcc.Zalmefen_CategoryViews.Where(c => c.CategroyID == category_id && c.Active == true).FirstOrDefault();
            return category;
        }

        /// <summary>
        /// Soft-deletes the row by clearing Active and stamping the modifier, time and a new
        /// LastAction GUID.
        /// </summary>
        public static string DeleteCategory(string category_id, string RequestID)
        {
            LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
            try
            {
                Zalmefen_Category item = new Zalmefen_Category();
                item = bcc.Zalmefen_Categories.Where(c => c.CategroyID == category_id && c.Active == true).FirstOrDefault();
                // A category that is already inactive is not found here, so a second delete of the
                // same id returns this error.
                if (item == null) return "Error~We can't find";
                item.Active = false;
                item.ModifiedOn = DateTime.Now;
                item.ModifiedBy = RequestID;
                item.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, all changes are attempted and the conflicts are
                // collected before ChangeConflictException is thrown; the catch below still
                // reports success.
                bcc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (ChangeConflictException ex)
            {
                return "Success~";
            }
        }

        /// <summary>
        /// An empty or null id creates a category; any other id updates that row. Returns
        /// "Success~" plus the id, or "Error~" plus the exception message.
        /// </summary>
        public static string SaveCategory(string category_id, string category_name, string category_name_uni, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext bcc = new LINQ_ZalmefenDataContext();
                Zalmefen_Category item = new Zalmefen_Category();
                if (category_id == "" || category_id == null)
                {
                    item = bcc.Zalmefen_Categories.Where(c => c.Active == true && c.CategroyID == category_id).FirstOrDefault();
                    if (item == null)
                    {
                        // The new row gets a fresh GUID id, and category_id is set to it so the
                        // log call below receives the real id.
                        item = new Zalmefen_Category
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CategroyID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        bcc.Zalmefen_Categories.InsertOnSubmit(item);
                        category_id = item.CategroyID;
                    }
                }
                else
                {
                    // Unlike the other lookups, this one ignores Active, so an inactive category
                    // can still be edited.
                    item = bcc.Zalmefen_Categories.Where(c => c.CategroyID == category_id).FirstOrDefault();
                    if (item == null) throw new Exception("System cannot find the record");
                }

                item.ModifiedBy = RequestID;
                item.ModifiedOn = DateTime.Now;
                item.LastAction = Guid.NewGuid().ToString();

                item.CategoryName = category_name;
                item.CategoryName_Uni = category_name_uni;
                item.Remark = remark;
                
                //save system log
                Zalmefen_Category changeItem = bcc.GetChangeSet().Updates.OfType<Zalmefen_Category>().FirstOrDefault();
                // Only rows that were loaded and then modified appear among the change set's
                // updates; a newly inserted row is listed among its inserts instead, so creating a
                // category writes no update log.
                if (changeItem != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(bcc.Zalmefen_Categories.GetModifiedMembers(changeItem).ToList(), category_id, RequestID))
                    {
                    }
                }
                bcc.SubmitChanges();
                return "Success~" + item.CategroyID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
