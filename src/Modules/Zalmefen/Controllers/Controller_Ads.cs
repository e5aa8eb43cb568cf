/*
 * Reads, lists, saves, soft-deletes and searches ad records through a LINQ to SQL data context,
 * with each method opening its own context. Reads go through the Zalmefen_AdsView view and writes
 * go through the Zalmefen_Ads table, and both only consider rows whose Active flag is true.
 * Results come back as JSON text, an entity, or strings of the form "status~payload" that callers
 * split on the tilde. The RequestID argument is written into the audit fields on writes.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    /// <summary>
    /// Stateless static helpers; no data is kept between calls.
    /// </summary>
    public class Controller_Ads
    {
        /// <summary>
        /// Returns active ads, newest first, as a JSON array holding AdsID, CoverPhoto,
        /// PostDateTime and Remark for each ad.
        /// </summary>
        public static string GetAllAdsJSON(string RequestID,string from_date, string to_date, string search_period, string search_date)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            DateTime from_date_search = DateTime.Today, to_date_search = DateTime.Today;
            // Expects dates like "yyyy-MM-dd"; if parsing fails, TryParseExact sets the out value
            // to DateTime.MinValue, replacing the Today default.
            DateTime.TryParseExact(
            from_date,
            "yyyy-MM-dd",
            new CultureInfo("en-US"),
            DateTimeStyles.None,
            out from_date_search);
            DateTime.TryParseExact(
            to_date,
            "yyyy-MM-dd",
            new CultureInfo("en-US"),
            DateTimeStyles.None,
            out to_date_search);

            // With search_period "true" the range is inclusive of both bounds; with "false"
            // PostDateTime must equal from_date exactly; any other value matches no rows.
            List<Zalmefen_AdsView> lst_metals = db.Zalmefen_AdsViews.Where(c => c.Active == true
            && ((search_period == "true" && c.PostDateTime >= from_date_search && c.PostDateTime <= to_date_search)
            || (search_period == "false" && c.PostDateTime == from_date_search))
            ).OrderByDescending(c => c.PostDateTime).ToList();

            dynamic array = new JArray();
            foreach (Zalmefen_AdsView det in lst_metals)
            {
                dynamic json = new JObject();
                json.AdsID = det.AdsID;
                json.CoverPhoto = det.CoverPhoto;
                json.PostDateTime = det.PostDateTime;
                json.Remark = det.Remark;
                array.Add(json);
            }

            return array.ToString();
        }

        public static Zalmefen_AdsView GetAds(string ads_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            // Yields null when no active ad has that id.
            var det = db.Zalmefen_AdsViews.Where(c => c.AdsID == ads_id && c.Active == true).FirstOrDefault();
            return det;
        }

        /// <summary>
        /// Soft delete: clears Active instead of removing the row, and reports "Error~" only when
        /// no active ad with that id exists.
        /// </summary>
        public static string DeleteAds(string ads_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            string msg = "";
            try
            {
                Zalmefen_Ad ads = new Zalmefen_Ad();
                ads = db.Zalmefen_Ads.Where(c => c.AdsID == ads_id && c.Active == true).FirstOrDefault();
                if (ads == null)
                {
                    msg = "Error~We can't find";
                }
                else
                {
                    ads.Active = false;
                    ads.ModifiedOn = DateTime.Now;
                    ads.ModifiedBy = RequestID;
                    ads.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict attempts every pending update before raising a conflict.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    msg = "Success~";
                }
            }
            catch (ChangeConflictException)
            {
                // A concurrency conflict is still reported as success.
                msg = "Success~";
            }
            return msg;
        }

        /// <summary>
        /// Inserts a new ad or updates an existing one, and returns "Success~" plus the ad id or
        /// "Error~" plus the exception message.
        /// </summary>
        public static string SaveAds(string ads_id,string cover_photo, string post_date, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext day = new LINQ_ZalmefenDataContext();
                Zalmefen_Ad ads = new Zalmefen_Ad();
                // An empty or null id takes the insert path; a new record gets fresh GUIDs for
                // AdsID and LastAction.
                if (ads_id == "" || ads_id == null)
                {
                    ads = day.Zalmefen_Ads.Where(c => c.Active == true && c.AdsID == ads_id).FirstOrDefault();

                    if (ads == null)
                    {
                        ads = new Zalmefen_Ad
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            AdsID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        day.Zalmefen_Ads.InsertOnSubmit(ads);
                        ads_id = ads.AdsID;
                    }
                }
                else
                {
                    ads = day.Zalmefen_Ads.Where(c => c.AdsID == ads_id).FirstOrDefault();
                    // On the update path an inactive ad can still be edited, but an unknown id
                    // ends as "Error~System cannot find the record".
                    if (ads == null) throw new Exception("System cannot find the record");
                }
                ads.ModifiedBy = RequestID;
                ads.ModifiedOn = DateTime.Now;
                ads.LastAction = Guid.NewGuid().ToString();
                ads.CoverPhoto = cover_photo;
                // Strips the URL-encoded apostrophe sequence "%27" from the remark, and a null
                // remark is stored as an empty string.
                ads.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");
                DateTime postDate = DateTime.Today;
                // Month and day may be one or two digits; unparseable input leaves
                // DateTime.MinValue.
                DateTime.TryParseExact(
                                              post_date,
                                              "yyyy/M/d",
                                              CultureInfo.InvariantCulture,
                                              DateTimeStyles.None,
                                              out postDate);
                ads.PostDateTime = postDate;


                // Only an existing record shows up in Updates, so inserts are not logged. This
                // must run before SubmitChanges, which clears the change set.
                var det = day.GetChangeSet().Updates.OfType<Zalmefen_Ad>().FirstOrDefault();
                if (det != null)
                {
                    Controller_SystemLog.WirteUpdateLog(day.Zalmefen_Ads.GetModifiedMembers(det).ToList(), ads_id, RequestID);
                }

                day.SubmitChanges();

                return "Success~" + ads.AdsID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Matches active ads whose CoverPhoto or Remark contains the text. Exactly one match
        /// returns "1~" plus its id; otherwise it returns "0~Found N record(s).", with N shown
        /// using the current culture's group separators, so 1234 appears as "1,234" under en-US.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            List<string> ids = db.Zalmefen_AdsViews.Where(c =>
            (
                c.CoverPhoto.Contains(search_text) ||
                c.Remark.Contains(search_text)
                )
                && c.Active == true).Select(c => c.AdsID).ToList();

            if (ids.Count == 1)
            {
                return "1~" + ids[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", ids.Count.ToString("N0"));
            }
        }
    }
}
