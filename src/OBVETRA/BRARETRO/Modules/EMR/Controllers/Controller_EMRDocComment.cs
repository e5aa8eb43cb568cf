/*
 * Reads, saves, soft-deletes and searches visit comment records through a LINQ to SQL data
 * context, with each static method creating its own context. Reads query the view and keep only
 * active rows; writes go to the table. Results come back either as "Success~"/"Error~" prefixed
 * strings or as JSON text. Saving inserts a new record when no id is given and otherwise loads the
 * existing one, then stamps the modifier fields, logs any changed members and submits. Deletion
 * clears the Active flag instead of removing the row, so every read method here stops returning
 * that comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.LINQs;
using System.Globalization;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.Linq;
using System.Runtime;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRDocComment
    {
        public static List<EMR_DocCommentView> GetAllDocComment(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Sorts by visit number ascending, while the JSON methods below sort by creation time,
            // newest first.
            return db.EMR_DocCommentViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
        }
        public static EMR_DocCommentView GetDocCommentDetail(string com_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Returns null when no active comment has this id.
            return db.EMR_DocCommentViews.Where(c => c.CommentID == com_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteDocComment(string com_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            try
            {
                EMR_DocComment data = new EMR_DocComment();
                data = db.EMR_DocComments.Where(c => c.CommentID == com_id && c.Active == true).FirstOrDefault();
                // Only active rows match, so deleting the same id a second time returns this error
                // text.
                if (data == null) return "Error~We can't find";
                data.Active = false;
                data.ModifiedOn = DateTime.Now;
                data.ModifiedBy = user_id;
                data.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries every pending change before it throws
                // a ChangeConflictException; the catch below turns that into error text.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }

        }
        public static string SaveDocComment(string com_id, string user_id, string visit_id, string com_on, string desc, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext db = new LINQ_EMRDataContext();
                EMR_DocComment data = new EMR_DocComment();
                // A null or empty id means insert; any other value means update an existing
                // record.
                if (com_id == "" || com_id == null)
                {
                    data = new EMR_DocComment();
                    data.CreatedBy = user_id;
                    data.CreatedOn = DateTime.Now;
                    data.Active = true;
                    data.CommentID = Guid.NewGuid().ToString();
                    data.LastAction = Guid.NewGuid().ToString();
                    db.EMR_DocComments.InsertOnSubmit(data);
                    // Takes the generated id, so the change log and the returned string carry the
                    // new id.
                    com_id = data.CommentID;
                }
                else
                {
                    // Looks the record up by id without checking Active, so an inactive comment
                    // can still be edited.
                    data = db.EMR_DocComments.Where(c => c.CommentID == com_id).FirstOrDefault();
                    if (data == null) throw new Exception("System cannot find the record");
                }
                CultureInfo provider = new CultureInfo("en-US");
                data.ModifiedBy = user_id;
                data.ModifiedOn = DateTime.Now;
                data.LastAction = Guid.NewGuid().ToString();
                data.VisitID = visit_id;
                // The literal text "undefined" is stored as an empty comment.
                data.Commnet = (desc == "undefined") ? "" : desc;
                DateTime comDate = DateTime.Now;
                // This exact text, or any text not matching the pattern, leaves the comment time
                // at the current time. Because hh is on a 12-hour clock, "02:30:00 PM" parses to
                // 14:30.
                if (com_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    if (!DateTime.TryParseExact(com_on, "yyyy/MM/dd hh:mm:ss tt", provider, DateTimeStyles.None, out comDate))
                        comDate = DateTime.Now;
                }
                data.CommentOn = comDate;


                // The change set must be read before SubmitChanges, which clears it. A new record
                // appears under Inserts rather than Updates, so only edits to existing records are
                // logged.
                ChangeSet sql_updates = db.GetChangeSet();
                EMR_DocComment get_update_data = sql_updates.Updates.OfType<EMR_DocComment>().FirstOrDefault();
                if (get_update_data != null)
                {
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.EMR_DocComments.GetModifiedMembers(get_update_data).ToList(), com_id, user_id);
                }

                db.SubmitChanges();
                // On success the caller gets the record id after the tilde.
                return "Success~" + data.CommentID;
            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;
            }

        }
        public static string GetAllDocCommentDataJSON(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Projects only the listed columns into new view objects, so other view fields keep
            // their default values.
            var data = db.EMR_DocCommentViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DocCommentView
            {
                VisitID = c.VisitID,
                CommentID = c.CommentID,
                CommentOn = c.CommentOn,
                Commnet = c.Commnet,
                VisitNo = c.VisitNo,
                CreatedByCode = c.CreatedByCode
            }).ToList();

            // JavaScriptSerializer writes DateTime values in its "\/Date(milliseconds)\/" form.
            string json = new JavaScriptSerializer().Serialize(data);
            return json;
        }
        public static string GetAllDocCommentJSON(string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Takes active comments from all visits; RequestID plays no part in the query.
            var data = db.EMR_DocCommentViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DocCommentView
            {
                VisitID = c.VisitID,
                CommentID = c.CommentID,
                CommentOn = c.CommentOn,
                Commnet = c.Commnet,
                VisitNo = c.VisitNo,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            string json = new JavaScriptSerializer().Serialize(data);
            return json;

        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Contains becomes a SQL LIKE match, so the search is a substring match across all
            // active comments.
            List<string> data = db.EMR_DocComments.Where(c => c.Commnet.Contains(search_text) && c.Active == true).Select(c => c.CommentID).ToList();
            // Only exactly one hit returns an id. Zero or several hits return a count, formatted
            // with group separators under the current culture, for example "Found 1,234
            // record(s)." under en-US.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {

                return String.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }


        }
        public static string GetAllDocCommentDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            var data = db.EMR_DocCommentViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_DocCommentView
            {
                
                VisitID = c.VisitID,
                CommentID = c.CommentID,
                CommentOn = c.CommentOn,
                Commnet = c.Commnet,
                VisitNo = c.VisitNo,
            }).ToList();
            // Builds the array with Json.NET instead of JavaScriptSerializer, so CommentOn is
            // written as an ISO 8601 date string. CreatedByCode is left out of the output.
            dynamic array = new JArray();
            foreach (var item in data)
            {
                dynamic v = new JObject();
                v.VisitID = item.VisitID;
                v.VisitNo = item.VisitNo;
                v.CommentID = item.CommentID;
                v.CommentOn = item.CommentOn;
                v.Commnet = item.Commnet;
                array.Add(v);
            }
            // JArray.ToString produces indented JSON.
            string json = (string)array.ToString();
            return json;
        }

    }
}
