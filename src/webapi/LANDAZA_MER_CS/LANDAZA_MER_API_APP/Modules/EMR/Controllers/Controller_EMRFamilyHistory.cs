/*
 * Reads, saves, soft-deletes and searches family-history notes for visits. Each method opens its
 * own LINQ to SQL data context, so no state is shared between calls. Reads use the
 * EMR_FamilyHistoryViews view and keep only Active rows, while writes go to the
 * EMR_FamilyHistories table. Save and delete never throw to the caller: they return "Success~…" or
 * "Error~message" strings that the caller splits on the tilde. The JSON methods project a subset
 * of columns and serialize it either with JavaScriptSerializer or by building a Newtonsoft JArray.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using System.Web.Security;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Dynamic;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRFamilyHistory
    {
        public static List<EMR_FamilyHistoryView> GetAllFamilyHistory(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Only active rows of the given visit are returned, sorted by VisitNo ascending. An
            // unmatched visit gives an empty list, not null.
            return db.EMR_FamilyHistoryViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
        }

        public static EMR_FamilyHistoryView GetFamilyHistoryDetail(string fam_history_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Returns null when the ID does not exist or the record is inactive, so callers must
            // check before using the result.
            return db.EMR_FamilyHistoryViews.Where(c => c.FamilyHistoryID == fam_history_id && c.Active == true).FirstOrDefault();
        }


        public static string DeleteFamilyHistory(string fam_history_id, string user_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            EMR_FamilyHistory fam = new EMR_FamilyHistory();

            try
            {
                // Only active records match. Deleting an already deleted ID therefore returns the
                // error string instead of succeeding twice.
                fam = db.EMR_FamilyHistories.Where(c => c.FamilyHistoryID == fam_history_id && c.Active == true).FirstOrDefault();
                if (fam == null)
                    return "Error~We can't find";

                // The row stays in the table. Setting Active to false hides it from every read in
                // this class, because each one filters on Active == true.
                fam.Active = false;
                fam.ModifiedOn = DateTime.Now;
                fam.ModifiedBy = user_id;
                fam.LastAction = Guid.NewGuid().ToString();

                // With ContinueOnConflict, LINQ to SQL tries every pending update and then throws
                // ChangeConflictException if any conflicted. The catch below turns that exception
                // into an "Error~" result.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }



        public static string SaveFamilyHistory(string fam_history_id, string user_id, string visit_id, string note_on,
            string fam_history, string RequestID)
        {
            LINQ_EMRDataContext db;
            EMR_FamilyHistory fam_his;
            try
            {
                db = new LINQ_EMRDataContext();
                fam_his = new EMR_FamilyHistory();
                // A null or empty ID means insert. Any other value means update an existing
                // record.
                if (fam_history_id == "" || fam_history_id == null)
                {
                    // CreatedBy and CreatedOn are set only on insert. The key is a new GUID
                    // string. InsertOnSubmit only queues the row; nothing is written until
                    // SubmitChanges.
                    fam_his = new EMR_FamilyHistory()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        FamilyHistoryID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.EMR_FamilyHistories.InsertOnSubmit(fam_his);
                    fam_history_id = fam_his.FamilyHistoryID;
                }
                else
                {
                    // This lookup does not filter on Active, so a soft-deleted record can still be
                    // updated through this path.
                    fam_his = db.EMR_FamilyHistories.Where(c => c.FamilyHistoryID == fam_history_id).FirstOrDefault();
                    if (fam_his == null)
                        throw new Exception("System cannot find the record");
                }
                // The en-US culture makes the "tt" pattern match the AM and PM designators when
                // parsing.
                System.Globalization.CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
                fam_his.ModifiedBy = user_id;
                fam_his.ModifiedOn = DateTime.Now;
                fam_his.LastAction = Guid.NewGuid().ToString();
                fam_his.VisitID = visit_id;
                // The literal text "undefined" is stored as an empty string.
                fam_his.FamilyHistory = fam_history == "undefined" ? "" : fam_history;
                DateTime note_on_date = DateTime.Now;
                // When this sentinel string arrives, parsing is skipped and the note keeps the
                // current time.
                if (note_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    // The format expects a four-digit year and a 12-hour clock with AM or PM. If
                    // parsing fails, TryParseExact sets note_on_date to DateTime.MinValue, so that
                    // value is stored rather than the current time.
                    DateTime.TryParseExact(note_on, "yyyy/MM/dd hh:mm:ss tt", enUS, System.Globalization.DateTimeStyles.None, out note_on_date);
                }
                fam_his.NoteOn = note_on_date;

                // Only a record loaded from the database shows up under Updates; a new record is
                // listed under Inserts, so the log is skipped on insert. LastAction and ModifiedOn
                // always receive new values, so a loaded record always appears here.
                EMR_FamilyHistory objectForUpdate = db.GetChangeSet().Updates.OfType<EMR_FamilyHistory>().FirstOrDefault();
                if (objectForUpdate != null)
                {
                    // GetModifiedMembers pairs each changed member's original and current values.
                    // It must run before SubmitChanges, because submitting accepts the changes and
                    // resets the originals.
                    List<System.Data.Linq.ModifiedMemberInfo> modifiedDetails = db.EMR_FamilyHistories.GetModifiedMembers(objectForUpdate).ToList();
                    BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(modifiedDetails, fam_history_id, user_id);
                }
                db.SubmitChanges();

                // Returns the record's key, whether it was just generated or already existed.
                return "Success~" + fam_his.FamilyHistoryID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllFamilyHistoryDataJSON(string visit_id)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Projects six columns and sorts newest CreatedOn first, unlike GetAllFamilyHistory,
            // which sorts by VisitNo.
            List<EMR_FamilyHistoryView> fam_history = (from c in db.EMR_FamilyHistoryViews
                                           where c.Active == true && c.VisitID == visit_id
                                              orderby c.CreatedOn descending
                                           select new EMR_FamilyHistoryView()
                                           {
                                               VisitID = c.VisitID,
                                               VisitNo = c.VisitNo,
                                               FamilyHistoryID = c.FamilyHistoryID,
                                               NoteOn = c.NoteOn,
                                               FamilyHistory = c.FamilyHistory,
                                               CreatedByCode = c.CreatedByCode
                                           }).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer jao = new System.Web.Script.Serialization.JavaScriptSerializer();
            // JavaScriptSerializer writes DateTime values such as NoteOn in its
            // "\/Date(milliseconds)\/" form.
            string fam_history_json = jao.Serialize(fam_history);

            return fam_history_json;
        }


        public static string GetAllFamilyHistoryJSON( string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Same projection as above, but with no visit filter, so it returns active records
            // from every visit.
            List<EMR_FamilyHistoryView> fam_history = (from c in db.EMR_FamilyHistoryViews
                                                       where c.Active == true
                                                       orderby c.CreatedOn descending
                                                       select new EMR_FamilyHistoryView()
                                                       {
                                                           VisitID = c.VisitID,
                                                           VisitNo = c.VisitNo,
                                                           FamilyHistoryID = c.FamilyHistoryID,
                                                           NoteOn = c.NoteOn,
                                                           FamilyHistory = c.FamilyHistory,
                                                           CreatedByCode = c.CreatedByCode
                                                       }).ToList();

            System.Web.Script.Serialization.JavaScriptSerializer jao = new System.Web.Script.Serialization.JavaScriptSerializer();
            string fam_history_json = jao.Serialize(fam_history);

            return fam_history_json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Contains is translated to a SQL LIKE '%text%' match, so whether case matters depends
            // on the database collation.
            List<string> fam_history_ids
                    = db.EMR_FamilyHistories.Where(c => c.FamilyHistory.Contains(search_text) && c.Active == true).Select(c => c.FamilyHistoryID).ToList();
            // Exactly one match returns "1~" plus its ID. Zero or several matches return "0~" plus
            // a count formatted with N0; for example, 1234 matches give "Found 1,234 record(s)."
            // under en-US formatting.
            if(fam_history_ids.Count == 1)
            {
                return "1~" + fam_history_ids[0];
            }
            else
            {
                return "0~" + string.Format("Found {0} record(s).", fam_history_ids.Count.ToString("N0"));
            }
        }

        public static string GetAllFamilyHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            // Unlike the other JSON methods, this projection leaves out CreatedByCode.
            List<EMR_FamilyHistoryView> lst_fam_history = (from c in db.EMR_FamilyHistoryViews
                                                           where c.Active == true && c.VisitID == visit_id
                                                           orderby c.CreatedOn descending
                                                           select new EMR_FamilyHistoryView()
                                                           {
                                                               VisitID = c.VisitID,
                                                               VisitNo = c.VisitNo,
                                                               FamilyHistoryID = c.FamilyHistoryID,
                                                               NoteOn = c.NoteOn,
                                                               FamilyHistory = c.FamilyHistory
                                                           }).ToList();

            // Each row is copied into a JObject through dynamic members. Newtonsoft writes dates
            // in ISO 8601 form, not in the JavaScriptSerializer form used above.
            dynamic json_arr_allData = new JArray();
            // Parse each row
            foreach (var itm in lst_fam_history)
            {
                dynamic dymnc = new JObject(); // Store each record
                dymnc.VisitID = itm.VisitID;
                dymnc.VisitNo = itm.VisitNo;
                dymnc.FamilyHistoryID = itm.FamilyHistoryID;
                dymnc.NoteOn = itm.NoteOn;
                dymnc.FamilyHistory = itm.FamilyHistory;
                json_arr_allData.Add(dymnc); // add record into array
            }
            // JToken.ToString produces indented JSON, and an empty list yields "[]".
            string rslt = (string)json_arr_allData.ToString();
            return rslt;
        }
    }
}
