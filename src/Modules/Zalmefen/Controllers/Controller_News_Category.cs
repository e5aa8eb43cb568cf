/*
 * Static helpers read and write news categories through a LINQ to SQL data context that each
 * method creates for itself, so the methods share no state. Reads return only rows whose Active
 * flag is true, and removal clears that flag. Results go back either as a JSON string, as an
 * entity, or as a "Success~" or "Error~" string where the text after the tilde holds an id or a
 * message. Each write stamps ModifiedBy with RequestID and sets a fresh LastAction GUID.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_News_Category
    {
        /// <summary>
        /// Returns the active categories, newest CreatedOn first, as a JSON array string whose
        /// elements carry only id, name, value and remark; with no active rows the result is an
        /// empty array.
        /// </summary>
        public static String GetAllNewsCategoryJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext myConn = new LINQ_ZalmefenDataContext();
            List<Zalmefen_NewsCategoryView> Datas = myConn.Zalmefen_NewsCategoryViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn).ToList();

            // Declaring these as dynamic lets the assignments below add JSON properties to each
            // JObject by name.
            dynamic List_JSON_MAIN = new JArray();
            dynamic MyJSON;
            foreach (var Data in Datas)
            {
                MyJSON = new JObject();
                MyJSON.NewCategoryID = Data.NewCategoryID;
                MyJSON.CategoryName = Data.CategoryName;
                MyJSON.CategoryValue = Data.CategoryValue;
                MyJSON.Remark = Data.Remark;

                List_JSON_MAIN.Add(MyJSON);
            }

            return List_JSON_MAIN.ToString();
        }

        public static Zalmefen_NewsCategoryView GetNewsCategory(string news_category_id, string RequestID)
        {
            LINQ_ZalmefenDataContext myConn = new LINQ_ZalmefenDataContext();
            // Returns null when no active row has this id, including a category that has been
            // deactivated.
            return myConn.Zalmefen_NewsCategoryViews.Where(c => c.NewCategoryID == news_category_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Sets Active to false instead of deleting the row, so the two read methods stop returning
        /// it; an id with no active match yields "Error~We can't find".
        /// </summary>
        public static String DeleteNewsCategory(string news_category_id, string RequestID)
        {
            LINQ_ZalmefenDataContext myConn = new LINQ_ZalmefenDataContext();
            try
            {
                Zalmefen_NewsCategory Data = new Zalmefen_NewsCategory();
                Data = myConn.Zalmefen_NewsCategories.Where(c => c.NewCategoryID == news_category_id && c.Active == true).FirstOrDefault();
                if (Data == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    Data.Active = false;
                    Data.ModifiedOn = DateTime.Now;
                    Data.ModifiedBy = RequestID;
                    Data.LastAction = Guid.NewGuid().ToString();

                    // A ChangeConflictException raised here is caught below and reported as
                    // "Success~" as well.
                    myConn.SubmitChanges(ConflictMode.ContinueOnConflict);

                    return "Success~";
                }
            }
            catch (ChangeConflictException)
            {
                return "Success~";
            }
        }
        /// <summary>
        /// Inserts a new category when news_category_id is null or empty, otherwise edits the row
        /// with that id; returns "Success~" plus the category id, or "Error~" plus the exception
        /// message.
        /// </summary>
        public static String SaveNewsCategory(string news_category_id, string category_name, string category_value, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext myConn = new LINQ_ZalmefenDataContext();
                Zalmefen_NewsCategory Data = new Zalmefen_NewsCategory();
                if (news_category_id == "" || news_category_id == null)
                {
                    Data = myConn.Zalmefen_NewsCategories.Where(c => c.Active == true && c.NewCategoryID == news_category_id).FirstOrDefault();
                    if (Data == null)
                    {
                        Data = new Zalmefen_NewsCategory
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            NewCategoryID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        myConn.Zalmefen_NewsCategories.InsertOnSubmit(Data);
                        // Keeps the generated id so the log call below receives it.
                        news_category_id = Data.NewCategoryID;
                    }
                }
                else
                {
                    // This lookup has no Active filter, so an inactive row can still be edited
                    // here.
                    Data = myConn.Zalmefen_NewsCategories.Where(c => c.NewCategoryID == news_category_id).FirstOrDefault();
                    if (Data == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }
                // Both branches reach these assignments, so a new row gets its name, value and
                // remark here before it is inserted.
                Data.ModifiedBy = RequestID;
                Data.ModifiedOn = DateTime.Now;
                Data.LastAction = Guid.NewGuid().ToString();
                Data.CategoryName = category_name;
                Data.CategoryValue = category_value;
                Data.Remark = remark;

                // Only existing rows appear in Updates, because a new row is listed under Inserts,
                // so only edits are logged. This must run before SubmitChanges, since the modified
                // members and their original values come from the pending change set.
                Zalmefen_NewsCategory ObjectChanged = myConn.GetChangeSet().Updates.OfType<Zalmefen_NewsCategory>().FirstOrDefault();
                if (ObjectChanged != null)
                {
                    if (Controller_SystemLog.WirteUpdateLog(myConn.Zalmefen_NewsCategories.GetModifiedMembers(ObjectChanged).ToList(), news_category_id, RequestID) == false) { }
                }
                myConn.SubmitChanges();

                return "Success~" + Data.NewCategoryID;
            }
            catch (Exception ex)
            {
                // Any failure, including the not-found exception above, is reported as "Error~"
                // followed by its message.
                return "Error~" + ex.Message;
            }
        }
    }
}
