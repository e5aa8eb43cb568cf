/*
 * Reads, saves, soft-deletes and searches progress notes through a LINQ to SQL data context,
 * creating a new context in every method so no tracked state survives between calls. Reads come
 * from the EMR_ProgressNoteViews view and writes go to the EMR_ProgressNotes table. Only rows with
 * Active true are returned, and deletion just clears that flag. Write and search methods report
 * back as tilde-separated strings such as "Success~id", "Error~message" or "1~id", which callers
 * split on the tilde. SaveProgressNote passes the changed columns of an edited note to the system
 * update log before submitting.
 */
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRProgressNote
    {
        public static List<EMR_ProgressNoteView> GetAllProgressNote(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Sorts by VisitNo ascending, while the JSON methods below sort by CreatedOn
            // descending.
            List<EMR_ProgressNoteView> lst = db.EMR_ProgressNoteViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
            return lst;
        }

        public static EMR_ProgressNoteView GetProgressNoteDetail(string prog_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Returns null when no active note has this ID.
            EMR_ProgressNoteView obj = db.EMR_ProgressNoteViews.Where(c => c.ProgressID == prog_id && c.Active == true).FirstOrDefault();

            return obj;
        }

        public static string DeleteProgressNote(string prog_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                EMR_ProgressNote objex = new EMR_ProgressNote();
                objex = db.EMR_ProgressNotes.Where(c => c.ProgressID == prog_id && c.Active == true).FirstOrDefault();
                // A note that is missing or already inactive ends here with no database change.
                if (objex == null)
                    return "Error~We can't find";

                objex.Active = false;
                objex.ModifiedOn = DateTime.Now;
                objex.ModifiedBy = user_id;
                objex.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, a concurrency conflict surfaces as a
                // ChangeConflictException after all updates are tried, and the catch below turns
                // it into an "Error~" result.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception e)
            {

                return "Error~" + e.Message;
            }
        }

        public static string SaveProgressNote(string prog_id, string user_id, string visit_id, string prog_on, string progress, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_ProgressNote obj = new EMR_ProgressNote();

                // A null or empty ID means insert. The generated GUID is copied back into prog_id
                // so the returned value refers to the new row.
                if (prog_id == "" || prog_id == null )
                {
                    obj = new EMR_ProgressNote
                    {
                        CreatedBy = (user_id),
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ProgressID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    db.EMR_ProgressNotes.InsertOnSubmit(obj);
                    prog_id = obj.ProgressID;
                }
                else
                {
                    // The lookup ignores Active, so a soft-deleted note can still be updated
                    // through this path.
                    obj = db.EMR_ProgressNotes.Where(c => c.ProgressID == prog_id).FirstOrDefault();
                    // The catch turns this into "Error~System cannot find the record".
                    if (obj == null) throw new Exception("System cannot find the record");
                }

                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");

                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.VisitID = visit_id;
                obj.Progress = progress == "undefined" ? "" : progress;  // when string is empty '', JS treat it as undefine. So we convert back here.

                DateTime dh = DateTime.Now;
                // Only this exact text skips parsing and keeps the current time. Any other value
                // is parsed, and if TryParseExact fails it sets dh to DateTime.MinValue, which is
                // then stored.
                if (prog_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // The format expects four-digit year, slashes, 12-hour clock with seconds and
                    // an AM/PM marker, read with en-US culture.
                    DateTime.TryParseExact(prog_on, "yyyy/MM/dd hh:mm:ss tt", enUS, System.Globalization.DateTimeStyles.None, out dh);
                }
                obj.ProgressOn = dh;


                // Only an edited existing row appears under Updates. A newly inserted note is
                // listed under Inserts, so it is never logged here. Reading the change set must
                // happen before SubmitChanges, which clears it.
                var u_chkobj = db.GetChangeSet().Updates.OfType<EMR_ProgressNote>().FirstOrDefault();
                if (u_chkobj != null)
                {
                    var fk_coll = db.EMR_ProgressNotes.GetModifiedMembers(u_chkobj);
                    var fk_prop_l = fk_coll.ToList<ModifiedMemberInfo>();

                    // Logs each modified member against the note ID and the user.
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(fk_prop_l, prog_id, user_id);

                }

                db.SubmitChanges();
                // Returns the new or existing ID after the insert or update commits.
                return "Success~" + obj.ProgressID;
            }
            catch (Exception e)
            {

                return "Error~" + e.Message;
            }
        }

        public static string GetAllProgressNoteDataJSON(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var lstmain = db.EMR_ProgressNoteViews.Where(c => c.Active == true && c.VisitID == visit_id)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_ProgressNoteView
                {
                    VisitID = c.VisitID,
                    ProgressID = c.ProgressID,
                    ProgressOn = c.ProgressOn,
                    Progress = c.Progress,
                    VisitNo = c.VisitNo,
                    CreatedByCode = c.CreatedByCode
                })
                .ToList();
            // JavaScriptSerializer writes each DateTime in its "\/Date(milliseconds)\/" form.
            string json = new JavaScriptSerializer().Serialize(lstmain);
            return json;
        }

        public static string GetAllProgressNoteJSON(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Unlike the method above, this one has no visit filter and returns active notes for
            // every visit.
            var lstmain = db.EMR_ProgressNoteViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_ProgressNoteView
                {
                    VisitID = c.VisitID,
                    ProgressID = c.ProgressID,
                    ProgressOn = c.ProgressOn,
                    Progress = c.Progress,
                    VisitNo = c.VisitNo,
                    CreatedByCode = c.CreatedByCode
                })
                .ToList();
            string json = new JavaScriptSerializer().Serialize(lstmain);
            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Contains becomes a SQL LIKE match on the Progress text. An empty search_text matches
            // every active note that has a non-null Progress value.
            var id = db.EMR_ProgressNotes.Where(c => c.Progress.Contains(search_text) && c.Active == true).Select(c => c.ProgressID).ToList();

            // A single match gives "1~" plus its ID so the caller can open it directly. Zero or
            // several matches give "0~" plus a count message.
            if (id.Count == 1)
            {
                return "1~" + id[0];
            }
            else
            {

                // N0 adds thousands separators in the current culture, so 1234 becomes "Found
                // 1,234 record(s)." under en-US.
                return string.Format("0~Found {0} record(s).", id.Count.ToString("N0"));
            }
        }

        public static string GetAllProgressNoteDataJSONbyVisitID(string visit_id, string RequestID)
        {

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var lstmain = db.EMR_ProgressNoteViews.Where(c => c.Active == true && c.VisitID == visit_id)
                .OrderByDescending(c => c.CreatedOn)
                .Select(c => new EMR_ProgressNoteView
                {
                    VisitID = c.VisitID,
                    ProgressID = c.ProgressID,
                    ProgressOn = c.ProgressOn,
                    Progress = c.Progress,
                    VisitNo = c.VisitNo,
                })
                .ToList();

            // Builds the JSON by hand with Json.NET, so ProgressOn comes out as an ISO-style date
            // rather than the \/Date()\/ form used above, and CreatedByCode is not included.
            dynamic ListWithItemIndex = new Newtonsoft.Json.Linq.JArray();
            foreach (var nn in lstmain)
            {
                dynamic jsonObject = new Newtonsoft.Json.Linq.JObject();
                jsonObject.VisitID = nn.VisitID;
                jsonObject.VisitNo = nn.VisitNo;
                jsonObject.ProgressID = nn.ProgressID;
                jsonObject.ProgressOn = nn.ProgressOn;
                jsonObject.Progress = nn.Progress;
                ListWithItemIndex.Add(jsonObject);
            }
            string json = ListWithItemIndex.ToString();
            return json;
        }


    }
}
