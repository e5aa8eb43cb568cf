/*
 * Reads, soft-deletes, saves, searches and serializes social-history records through LINQ to SQL,
 * with each static method creating its own data context so calls share no state. Reads go through
 * the EMR_SocialHistoryViews view and keep only Active rows, while writes act on the
 * EMR_SocialHistories table. Write and search methods return a tilde-separated string: a status or
 * flag first, then a record ID, message or count. Saving writes an update log from the pending
 * change set, so that step must run before SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using System.Data.Linq;
using BRARETRO.Controllers;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRSocialHistory
    {
        /// <summary>
        /// Returns the active rows for one visit ordered by VisitNo; an unknown visit ID gives an
        /// empty list rather than null.
        /// </summary>
        public static List<EMR_SocialHistoryView> GetAllSocialHistory(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            return db.EMR_SocialHistoryViews.Where(c => c.Active == true
                && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
        }
        public static EMR_SocialHistoryView GetSocialHistoryDetail(string social_history_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // FirstOrDefault yields null when no active row has this ID, which includes a record
            // already soft-deleted.
            return db.EMR_SocialHistoryViews.Where(c => c.SocialHistoryID == social_history_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Deletes softly by setting Active to false, so the row stays in the table but every
        /// Active filter here then skips it; an ID with no active row returns "Error~" without
        /// changing anything.
        /// </summary>
        public static string DeleteSocialHistory(string social_history_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                EMR_SocialHistory data = new EMR_SocialHistory();
                data = db.EMR_SocialHistories.Where(c => c.SocialHistoryID == social_history_id && c.Active == true).FirstOrDefault();

                if(data == null)
                {
                    return "Error~We can't find" ;
                }
                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = user_id;
                // Each write, delete or save, stamps LastAction with a fresh GUID.
                data.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict a concurrency conflict is raised as an exception after
                // all changes are tried, and the catch below turns it into an "Error~" string.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }

        }
        public static string SaveSocialHistory(string social_history_id, string user_id, string visit_id, string note_on, string social_history, string RequestID)
        {

            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_SocialHistory data = new EMR_SocialHistory();

                // A null or empty ID means insert: a new GUID becomes the key, and
                // social_history_id is reassigned so the returned value carries it.
                if (string.IsNullOrEmpty(social_history_id))
                {
                    //insert
                    data.CreatedBy = user_id;
                    data.CreatedOn = DateTime.Now;
                    data.Active = true;
                    data.SocialHistoryID = Guid.NewGuid().ToString();
                    data.LastAction = Guid.NewGuid().ToString();

                    db.EMR_SocialHistories.InsertOnSubmit(data);
                    social_history_id = data.SocialHistoryID;
                }
                else
                {
                    //update
                    data = db.EMR_SocialHistories.Where(c => c.SocialHistoryID == social_history_id).FirstOrDefault();
                    // The update lookup has no Active filter, so a soft-deleted record can still
                    // be edited.
                    if (data == null)
                        throw new Exception("System cannot find the record");
                }

                CultureInfo culture = new CultureInfo("en-US");
                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();
                data.VisitID = visit_id;
                // The literal text "undefined" is stored as an empty string.
                data.SocialHistory = social_history == "undefined" ? "" : social_history;

                DateTime note_on_datetime = DateTime.Now;
                // This exact string skips parsing, and any value that fails the "yyyy/MM/dd
                // hh:mm:ss tt" pattern under en-US also falls back to the current time, so NoteOn
                // is never left unset.
                if(note_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    if (!DateTime.TryParseExact(note_on, "yyyy/MM/dd hh:mm:ss tt",
                                  culture, DateTimeStyles.None, out note_on_datetime))
                        note_on_datetime = DateTime.Now;
                }
                data.NoteOn = note_on_datetime;

                // Only an edited existing row appears in Updates; an insert is listed under
                // Inserts, so new records produce no log entry here. The modified members must be
                // read before SubmitChanges, which empties the change set.
                EMR_SocialHistory changedSocialHistory = db.GetChangeSet().Updates.OfType<EMR_SocialHistory>().FirstOrDefault();
                if (changedSocialHistory != null)
                {
                    IEnumerable<ModifiedMemberInfo> mmiList = db.EMR_SocialHistories.GetModifiedMembers(changedSocialHistory);
                    if (Controller_SystemLog.WirteUpdateLog(mmiList.ToList(),
                        social_history_id, user_id))
                    { }
                    else
                    { }
                }

                db.SubmitChanges();


                // Returns the record ID, which is the newly generated one on insert.
                return "Success~" + data.SocialHistoryID;

            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }

        }
        /// <summary>
        /// Serializes this visit's active rows newest first by CreatedOn; only the projected fields
        /// are filled, so the other view properties go out with default values.
        /// </summary>
        public static string GetAllSocialHistoryDataJSON(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var items = db.EMR_SocialHistoryViews.Where(c => c.Active == true
                && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_SocialHistoryView
                {
                    VisitID = c.VisitID,
                    VisitNo = c.VisitNo,
                    SocialHistoryID = c.SocialHistoryID,
                    NoteOn = c.NoteOn,
                    SocialHistory = c.SocialHistory,
                    CreatedByCode = c.CreatedByCode,

                }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // JavaScriptSerializer writes DateTime values such as NoteOn in its
            // "\/Date(milliseconds)\/" form.
            string json = serializer.Serialize(items);

            return json;
        }

        /// <summary>
        /// Same projection and ordering as the per-visit method, but across every visit's active
        /// rows.
        /// </summary>
        public static string GetAllSocialHistoryJSON( string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var items = db.EMR_SocialHistoryViews.Where(c => c.Active == true
                ).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_SocialHistoryView
                {
                    VisitID = c.VisitID,
                    VisitNo = c.VisitNo,
                    SocialHistoryID = c.SocialHistoryID,
                    NoteOn = c.NoteOn,
                    SocialHistory = c.SocialHistory,
                    CreatedByCode = c.CreatedByCode,

                }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(items);

            return json;
        }

        /// <summary>
        /// Contains becomes a SQL LIKE substring match. Exactly one hit returns "1~" plus its ID;
        /// zero or several return "0~" with a count formatted by N0 in the current culture, for
        /// example 1234 as "1,234" under en-US.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            List<string> x = db.EMR_SocialHistories.Where(c => c.SocialHistory.Contains(search_text) && c.Active == true).Select(
                c => c.SocialHistoryID).ToList();
            if (x.Count == 1)
            {
                return "1~" + x[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", x.Count.ToString("N0"));
            }

            
        }

        /// <summary>
        /// Builds the JSON with Newtonsoft JObjects instead of JavaScriptSerializer and leaves out
        /// CreatedByCode. JArray.ToString gives indented output with dates in ISO 8601 form.
        /// </summary>
        public static string GetAllSocialHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var items = db.EMR_SocialHistoryViews.Where(c => c.Active == true
                && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_SocialHistoryView
                {
                    VisitID = c.VisitID,
                    VisitNo = c.VisitNo,
                    SocialHistoryID = c.SocialHistoryID,
                    NoteOn = c.NoteOn,
                    SocialHistory = c.SocialHistory,
                }).ToList();

            dynamic dynamicItems = new Newtonsoft.Json.Linq.JArray();

            foreach (var item in items)
            {
                dynamic obj = new Newtonsoft.Json.Linq.JObject();
                obj.VisitID = item.VisitID;
                obj.VisitNo = item.VisitNo;
                obj.SocialHistoryID = item.SocialHistoryID;
                obj.NoteOn = item.NoteOn;
                obj.SocialHistory = item.SocialHistory;
                dynamicItems.Add(obj);
            }

            string json = dynamicItems.ToString();
            return json;
        }
    }
}
