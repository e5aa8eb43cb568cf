/*
 * Reads, saves, soft-deletes and searches favourite records through a LINQ to SQL data context,
 * creating a new context in each call so no state is shared between methods. Reads go through the
 * favourite view and only return rows marked active, while writes change the favourite table
 * itself. Write and search methods report their result as a tilde-separated string: a status
 * before the tilde ("Success", "Error", "1" or "0") and an id or message after it.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_OrdFavourite
    {
        public static string GetAllFavouriteJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();

            // Newest first by Date; the projected fields below are a subset of the view, and
            // ItemName comes from the view rather than the table.
            List<ORD_FavouriteView> z = db_zalmefen.ORD_FavouriteViews.Where(c => c.Active == true).OrderByDescending(c => c.Date).ToList();

            // Declared dynamic so the JObject rows can take properties by plain assignment;
            // ToString gives indented JSON, and an empty result yields an empty array.
            dynamic j_array = new JArray();
            foreach (ORD_FavouriteView item in z)
            {
                dynamic j_row = new JObject();
                j_row.FavouriteID = item.FavouriteID;
                j_row.Date = item.Date;
                j_row.MobileID = item.MobileID;
                j_row.Type = item.Type;
                j_row.Title = item.Title;
                j_row.URL = item.URL;
                j_row.ItemName = item.ItemName;
                j_array.Add(j_row);
            }
            return j_array.ToString();
        }
        public static List<ORD_FavouriteView> GetAllFavourite(string RequestID)
        {
            LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();

            List<ORD_FavouriteView> z = db_zalmefen.ORD_FavouriteViews.Where(c => c.Active == true).OrderByDescending(c => c.Date).ToList();

            return z;
        }
        public static ORD_FavouriteView GetFavourite(string favourite_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();

            // Returns null when the id does not exist or the record has been deactivated.
            return db_zalmefen.ORD_FavouriteViews.Where(c => c.FavouriteID == favourite_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteFavourite(string favourite_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();
            try
            {
                // The assigned instance is replaced by the query result on the next line.
                ORD_Favourite z = new ORD_Favourite();
                z = db_zalmefen.ORD_Favourites.Where(c => c.FavouriteID == favourite_id && c.Active == true).FirstOrDefault();
                if (z == null) return "Error~We can't find";
                // Deleting only clears Active, so the row stays in the table but drops out of
                // every active-only read and search here.
                z.Active = false;
                z.ModifiedOn = DateTime.Now;
                z.ModifiedBy = RequestID;
                z.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict tries every pending update before raising a conflict
                // exception, which the catch turns into an "Error~" message.
                db_zalmefen.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveFavourite(string favourite_id, string date, string mobile, string type, string title, string url, string item_id, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();
                ORD_Favourite z = new ORD_Favourite();
                // A blank id means insert: a new record gets a GUID as its FavouriteID, and that
                // id is returned after "Success~". A non-blank id must match an existing row,
                // active or not, or the call fails.
                if (favourite_id == "" || favourite_id == null)
                {
                    z = db_zalmefen.ORD_Favourites.Where(c => c.Active == true && c.FavouriteID == favourite_id).FirstOrDefault();
                    if (z == null)
                    {
                        z = new ORD_Favourite
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            FavouriteID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db_zalmefen.ORD_Favourites.InsertOnSubmit(z);
                        favourite_id = z.FavouriteID;
                    }
                }
                else
                {
                    z = db_zalmefen.ORD_Favourites.Where(c => c.FavouriteID == favourite_id).FirstOrDefault();
                    if (z == null) throw new Exception("System cannot find the record");

                }
                DateTime _date = DateTime.Today;
                // The format accepts slash-separated year/month/day with one- or two-digit month
                // and day. If parsing fails, TryParseExact sets _date to DateTime.MinValue, so the
                // earlier Today value does not survive.
                DateTime.TryParseExact(date, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out _date);
                z.Date = _date;
                z.ModifiedBy = RequestID;
                z.ModifiedOn = DateTime.Now;
                // LastAction gets a fresh GUID on every save and delete.
                z.LastAction = Guid.NewGuid().ToString();
                z.MobileID = mobile;
                z.Type = type;
                z.Title = title;
                z.URL = url;
                z.ItemID = item_id;
                db_zalmefen.SubmitChanges();

                return "Success~" + z.FavouriteID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db_zalmefen = new LINQ_ZalmefenDataContext();
            // Contains becomes a SQL LIKE match, so the text is found anywhere in any of the five
            // columns, with case handling left to the database collation.
            List<string> list_favourite_ids = db_zalmefen.ORD_FavouriteViews.Where(c => (c.MobileID.Contains(search_text) || c.Type.Contains(search_text) || c.Title.Contains(search_text) || c.URL.Contains(search_text) || c.ItemName.Contains(search_text)) && c.Active == true).Select(c => c.FavouriteID).ToList();
            // Exactly one match returns "1~" plus its id. Zero or several matches return "0~" plus
            // a count message, such as "Found 1,234 record(s)." under a culture that uses a comma
            // as the group separator.
            if (list_favourite_ids.Count == 1)
            {
                return "1~" + list_favourite_ids[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", list_favourite_ids.Count.ToString("N0"));
            }
        }
    }
}
