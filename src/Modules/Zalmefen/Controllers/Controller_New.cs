/*
 * Serves news records through a LINQ to SQL data context, which each method creates for itself,
 * and reports results as plain strings or view objects for callers to parse. Listing and single
 * lookup read the Zalmefen_NewsViews view, while delete, save and text search work on the
 * Zalmefen_News table. Only rows with Active set are listed, found or deleted, so deleting is a
 * soft delete that hides a row from later calls. Write and search results use a "Status~payload"
 * format split on the tilde.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BRARETRO.Modules.Zalmefen.LINQs;

using System.Globalization;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_News
    {
        public static string GetAllNewsJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;

            // The parsed dates feed the filter below, and both ends of the period are inclusive.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            // When search_period is "true", rows within the period match. When it is "false", a
            // row matches only if PostDateTime equals from_date exactly. Any other value matches
            // no rows. Newest posts come first.
            List<Zalmefen_NewsView> datalist = db.Zalmefen_NewsViews.Where(c => c.Active == true && ((search_period == "true" && c.PostDateTime >= from_date_search && c.PostDateTime <= to_date_search) || (search_period == "false" && c.PostDateTime == from_date_search)))

                .OrderByDescending(c => c.PostDateTime).ToList();

            dynamic jsonArray = new JArray();
            dynamic jsonObj;
            foreach (Zalmefen_NewsView c in datalist)
            {
                jsonObj = new JObject();

                jsonObj.NewsID = c.NewsID;
                jsonObj.Source = c.Source;
                jsonObj.Title = c.Title;
                jsonObj.Title_Uni = c.Title_Uni;
                jsonObj.CategoryName = c.CategoryName;
                jsonObj.Description = c.Description;
                jsonObj.Description_Uni = c.Description_Uni;
                jsonObj.CoverPhoto = c.CoverPhoto;
                // The JSON key is Notification, singular, although the column is Notifications.
                jsonObj.Notification = c.Notifications;
                jsonObj.PostDateTime = c.PostDateTime;
                jsonObj.Remark = c.Remark;
                jsonArray.Add(jsonObj);

            }
            return Convert.ToString(jsonArray);


        }



        public static Zalmefen_NewsView GetNews(string news_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Returns null when no active row has this ID.
            return db.Zalmefen_NewsViews.Where(c => c.NewsID == news_id && c.Active == true).FirstOrDefault();
        }




        public static string DeleteNews(string news_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            Zalmefen_New data;
            try
            {
                data = new Zalmefen_New();
                // Only an active row can be deleted, so a second delete of the same ID reaches the
                // not-found error.
                data = db.Zalmefen_News.Where(c => c.NewsID == news_id && c.Active == true).FirstOrDefault();

                if (data == null)
                {
                    return "Error~We can't find";
                }
                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = RequestID;
                // LastAction gets a fresh GUID on every write, here and in SaveNews.
                data.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL try every pending change before it raises
                // ChangeConflictException, and the catch below reports that case as success too.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (ChangeConflictException)
            {
                return "Success~";
            }
        }



        //Update
        public static string SaveNews(string news_id, string source, string title, string title_uni, string categoryID, string description, string description_uni, string coverphoto, string notifications, string post_date, string remark, string RequestID)
        {
            LINQ_ZalmefenDataContext db;
            Zalmefen_New data;

            try
            {
                db = new LINQ_ZalmefenDataContext();
                data = new Zalmefen_New();
                // An empty or null ID means a new record is wanted. The new row gets a GUID as its
                // NewsID, and news_id takes that value for the log call below.
                if (news_id == "" || news_id == null)
                {
                    data = db.Zalmefen_News.Where(c => c.Active == true && c.NewsID == news_id).FirstOrDefault();
                    if (data == null)
                    {
                        data = new Zalmefen_New
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            NewsID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.Zalmefen_News.InsertOnSubmit(data);
                        news_id = data.NewsID;
                    }

                }
                else
                {

                    // This lookup has no Active filter, so an inactive row can still be edited.
                    data = db.Zalmefen_News.Where(c => c.NewsID == news_id).FirstOrDefault();
                    if (data == null) throw new Exception("System cannot find the record");
                }

                DateTime selectedDate = DateTime.Today;

                // Expects a slash-separated date with a four-digit year and month and day that
                // need no leading zeros.
                DateTime.TryParseExact(post_date, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out selectedDate);
                data.PostDateTime = selectedDate;

                data.ModifiedBy = RequestID;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();


                data.CategoryID = categoryID;
                data.Source = source;
                data.Title = title;
                data.Title_Uni = title_uni;
                data.Description = description;
                data.Description_Uni = description_uni;
                data.CoverPhoto = coverphoto;
                // Convert.ToBoolean accepts only "True" or "False" in any case, or null, which
                // gives false. Any other text throws FormatException, which the catch turns into
                // an "Error~" reply.
                data.Notifications = Convert.ToBoolean(notifications);
                data.Remark = remark;

                // The change set lists a newly inserted row under Inserts, not Updates, so the
                // modified-member log is written only when an existing record is edited. It must
                // run before SubmitChanges, which clears the pending changes.
                Zalmefen_New res = db.GetChangeSet().Updates.OfType<Zalmefen_New>().FirstOrDefault();
                if (res != null)
                {
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.Zalmefen_News.GetModifiedMembers(res).ToList(), news_id, RequestID))
                    {
                    }
                }
                db.SubmitChanges();

                // On success the reply carries the record's ID and category, for example
                // "Success~<NewsID>~<CategoryID>".
                return "Success~" + data.NewsID + "~" + data.CategoryID;
            }
            catch (Exception exp)
            {
                return "Error~" + exp.Message;

            }
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();


            // Contains becomes a SQL LIKE pattern, so each text column is searched for the term
            // anywhere inside it.
            List<string> datalist = db.Zalmefen_News.Where(c => (c.Title.Contains(search_text) || c.Title_Uni.Contains(search_text) || c.Source.Contains(search_text) || c.Description.Contains(search_text) || c.Description_Uni.Contains(search_text)) && c.Active == true).Select(c => c.NewsID).ToList();

            // Only a single match gives "1~" plus its ID so the caller can open it. Zero or
            // several matches give a count message, for example "0~Found 1,234 record(s)." under a
            // culture that groups digits with commas.
            if (datalist.Count == 1)
            {
                return "1~" + datalist[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", datalist.Count.ToString("N0"));
            }

        }








    }
}
