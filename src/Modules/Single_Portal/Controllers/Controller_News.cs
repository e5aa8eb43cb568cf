/*
 * Serves the portal's news records: reading active items, searching them, saving new or edited
 * items, and retiring items without deleting their rows. Every public method first asks
 * Controller_User_Access whether the RequestID has the needed right ("read", "create", "update" or
 * "delete") on the PORTAL program code. Each call opens its own LINQ_PortalDataContext, so no
 * tracked state is shared between calls. Reads use the POR_NewsViews view and writes use the
 * POR_News table; write results come back as "Success~..." or "Error~message" strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.Single_Portal.Controllers
{
    public class Controller_News
    {
        /// <summary>
        /// Program code passed to every access check in this class; changing it moves all news
        /// rights to a different program entry.
        /// </summary>
        private static string AccessProgramCode = "PORTAL";
        /// <summary>
        /// Returns every active view row ordered by title; a failed read check throws instead of
        /// returning an empty list.
        /// </summary>
        public static List<LINQs.POR_NewsView> GetAllNews(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();
            List<LINQs.POR_NewsView> data = db.POR_NewsViews.Where(c => c.Active == true).OrderBy(c => c.Title).ToList();

            return data; 
        }

        /// <summary>
        /// Returns null when the id does not match an active row, so callers must handle a missing
        /// item.
        /// </summary>
        public static LINQs.POR_NewsView GetNews(string news_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();
            LINQs.POR_NewsView news = db.POR_NewsViews.Where(c =>  c.NewsID == news_id && c.Active == true).FirstOrDefault();

            return news;
        }
        /// <summary>
        /// Retires an item by setting Active to false, which hides it from every read in this
        /// class. The access check sits inside the try, so a denied caller gets "Error~No Access."
        /// rather than an exception. An id that is unknown or already inactive returns the
        /// "Error~We can't find" text.
        /// </summary>
        public static string DeleteNews(string news_id, string user_id, string RequestID)
        {
            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();

            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                LINQs.POR_New new_data = new LINQs.POR_New();
                new_data = db.POR_News.Where(c => c.NewsID == news_id && c.Active == true).FirstOrDefault();
                if (new_data == null) { return "Error~We can't find"; }
                new_data.Active = false;
                new_data.ModifiedOn = DateTime.Now;
                new_data.ModifiedBy = user_id;
                // A fresh LastAction token is stamped on every write, here and in SaveNews.
                new_data.LastAction = Guid.NewGuid().ToString();
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// A null or empty news_id takes the create path and needs the "create" right. Any other id
        /// takes the update path and needs the "update" right. The update lookup does not filter on
        /// Active, so retired items can still be edited. On success it returns "Success~" followed
        /// by the id and news number, joined by '~'.
        /// </summary>
        public static string SaveNews(string news_id, string user_id, string title, string group, string coverphoto, string tag, string date, string status, string body, string info, string remark, string newsno, string RequestID)
        {
            try
            {
                LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();
                LINQs.POR_New data = new LINQs.POR_New();
                // With news_id empty, this lookup compares NewsID to that same empty or null
                // value, and a new record is built only when the lookup finds nothing.
                if (news_id == "" || news_id == null)
                {
                    data = db.POR_News.Where(c => c.Active == true && c.NewsID == news_id).FirstOrDefault();
                    if (data == null)
                    {
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                        data = new LINQs.POR_New()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            NewsID = Guid.NewGuid().ToString(),
                            NewsNo = BRARETRO.Controllers.Controller_RunningNo.GetNewRunningCode("NewsNo", user_id),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.POR_News.InsertOnSubmit(data);
                        // Points news_id at the new GUID so the update-log call below receives a
                        // real id.
                        news_id = data.NewsID;
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { throw new Exception("No Access."); }

                    data = db.POR_News.Where(c => c.NewsID == news_id).FirstOrDefault();
                    if (data == null) { throw new Exception("System cannot find the record"); }
                }

                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();

                data.NewsGroupID = group;
                // Removes the literal text "%27" from the free-text fields. Null or empty input is
                // stored as an empty string; group, tags, cover photo and status are stored as
                // given.
                data.Title = string.IsNullOrEmpty(title) ? "" : title.Replace("%27", "");

                var from_date = DateTime.Today;
                // Tries "yyyy/M/d" first, which allows one-digit months and days. On failure
                // TryParseExact leaves MinValue, and the code then falls back to
                // Convert.ToDateTime under the current culture. The fallback also runs when the
                // exact parse yields today's date, and it throws on unparseable text, which ends
                // up as an "Error~" result.
                DateTime.TryParseExact(date, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out from_date);
                if (from_date == DateTime.Today || from_date == DateTime.MinValue) { from_date = Convert.ToDateTime(date); }

                data.PublishOn = from_date;
                data.Tags = tag;
                data.CoverPhotoURL = coverphoto;
                data.Status = status;
                data.Body = string.IsNullOrEmpty(body) ? "" :  body.Replace("%27", "");
                data.AuthorInfo =  string.IsNullOrEmpty(info) ? "" : info.Replace("%27", "");
                data.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");

                // The update log must be built before SubmitChanges, because the change set and
                // modified members only show pending edits. Only the first updated POR_New row is
                // logged. A new item sits in Inserts, not Updates, so creating one writes no log,
                // and the log call's result is ignored.
                System.Data.Linq.ChangeSet _type = db.GetChangeSet();
                LINQs.POR_New por_n = _type.Updates.OfType<LINQs.POR_New>().FirstOrDefault();
                if (por_n != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.POR_News.GetModifiedMembers(por_n).ToList(), news_id, user_id)) { }
                }

                db.SubmitChanges();
                return "Success~" + data.NewsID + "~" + data.NewsNo;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }


        }

        /// <summary>
        /// The date strings must match "yyyy-MM-dd"; an unparsed bound becomes MinValue.
        /// search_period "true" keeps items whose PublishOn falls within the two bounds inclusive.
        /// "false" keeps only items whose PublishOn equals from_date exactly, which means midnight.
        /// Any other value gives an empty array.
        /// </summary>
        public static string GetAllNewsJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();

            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"),
                System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"),
                System.Globalization.DateTimeStyles.None, out to_date_search);

            List<LINQs.POR_NewsView> data = db.POR_NewsViews.Where
                (c => ((search_period == "true" && c.PublishOn >= from_date_search && c.PublishOn <= to_date_search) || (search_period == "false" && c.PublishOn == from_date_search)) 
                && c.Active == true)
                .OrderBy(c => c.PublishOn).ToList();

            var json = new Newtonsoft.Json.Linq.JArray();

            foreach (var new_data in data)
            {
                var itemRow = new Newtonsoft.Json.Linq.JObject();
                itemRow.Add("NewsID", new_data.NewsID);
                itemRow.Add("Title", new_data.Title);
                itemRow.Add("NewsGroup", new_data.NewsGroupID);
                // PublishOn is sent as a short date string in the server's current culture, not in
                // ISO form.
                itemRow.Add("PublishOn", new_data.PublishOn.ToShortDateString());
                itemRow.Add("Tags", new_data.Tags);
                itemRow.Add("CoverPhotoURL", new_data.CoverPhotoURL);
                itemRow.Add("Body", new_data.Body);
                itemRow.Add("AuthorInfo", new_data.AuthorInfo);
                itemRow.Add("Status", new_data.Status);
                itemRow.Add("Remark", new_data.Remark);
                itemRow.Add("NewsNo", new_data.NewsNo);
                itemRow.Add("NewsGroupName", new_data.NewsGroupName);
                json.Add(itemRow);
            }

            var sJSON = json.ToString();
            return sJSON;
        }
        /// <summary>
        /// Builds the same JSON shape as GetAllNewsJSON, but covers all active items ordered by
        /// title, with no date filter.
        /// </summary>
        public static string GetAllNewsDataJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();
            List<LINQs.POR_NewsView> data = db.POR_NewsViews.Where(c => c.Active == true).OrderBy(c => c.Title).ToList();

            var json = new Newtonsoft.Json.Linq.JArray();

            foreach (var new_data in data)
            {
                var itemRow = new Newtonsoft.Json.Linq.JObject();
                itemRow.Add("NewsID", new_data.NewsID);
                itemRow.Add("Title", new_data.Title);
                itemRow.Add("NewsGroup", new_data.NewsGroupID);
                itemRow.Add("PublishOn", new_data.PublishOn.ToShortDateString());
                itemRow.Add("Tags", new_data.Tags);
                itemRow.Add("CoverPhotoURL", new_data.CoverPhotoURL);
                itemRow.Add("Body", new_data.Body);
                itemRow.Add("AuthorInfo", new_data.AuthorInfo);
                itemRow.Add("Status", new_data.Status);
                itemRow.Add("Remark", new_data.Remark);
                itemRow.Add("NewsNo", new_data.NewsNo);
                itemRow.Add("NewsGroupName", new_data.NewsGroupName);
                json.Add(itemRow);
            }

            var sJSON = json.ToString();
            return sJSON;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQs.LINQ_PortalDataContext db = new LINQs.LINQ_PortalDataContext();
            // Matches the text as a substring of title, number, group name, tags or status.
            List<string> lst_result = db.POR_NewsViews.Where(c =>
               (c.Title.Contains(search_text) || c.NewsNo.Contains(search_text) || c.NewsGroupName.Contains(search_text) || c.Tags.Contains(search_text) || c.Status.Contains(search_text)) && c.Active == true
                ).Select(c => c.NewsID).ToList();

            // Exactly one match returns "1~" plus its id, so the caller can open it directly. Zero
            // or several matches return "0~" with a count formatted using N0 in the current
            // culture, for example "Found 1,234 record(s)." under an English culture.
            if (lst_result.Count == 1)
            {
                return "1~" + lst_result[0];
            }
            else
            {
                return "0~" + "Found " + lst_result.Count.ToString("N0") + " record(s).";
            }
        }
    }
}
