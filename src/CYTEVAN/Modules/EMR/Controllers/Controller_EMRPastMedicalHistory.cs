/*
 * Reads, creates, soft-deletes and searches past medical history entries, opening a new
 * LINQ_EMRDataContext in each call and returning entity lists, JSON text or tilde-separated status
 * strings. Reads use the EMR_PastMedicalHistoryViews view and see only rows whose Active flag is
 * true, while writes go through the EMR_PastMedicalHistories table. Deleting sets Active to false
 * and keeps the row, so deleted entries drop out of every read and search here. Saving inserts or
 * updates, stamps audit fields and passes changed members to Controller_SystemLog before
 * submitting.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_EMRPastMedicalHistory
    {
        #region Functional
        /// <summary>
        /// Returns the active entries of one visit in ascending VisitNo order; a visit with no
        /// entries gives an empty list rather than null.
        /// </summary>
        public static List<EMR_PastMedicalHistoryView> GetAllPastMedicalHistory(string visit_id)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            return x.EMR_PastMedicalHistoryViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderBy(c => c.VisitNo).ToList();
        }
        public static EMR_PastMedicalHistoryView GetPastMedicalHistoryDetail(string past_history_id, string RequestID)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            // FirstOrDefault yields null both for an unknown id and for an entry that has been
            // soft-deleted.
            return x.EMR_PastMedicalHistoryViews.Where(c => c.MedicalHistoryID == past_history_id && c.Active == true).FirstOrDefault();
        }
        public static string DeletePastMedicalHistory(string past_history_id, string user_id,string RequestID)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            try
            {
                EMR_PastMedicalHistory record = new EMR_PastMedicalHistory();
                // The query result replaces the object built on the line above, so record is null
                // whenever no active row has this id.
                record = x.EMR_PastMedicalHistories.Where(c => c.MedicalHistoryID == past_history_id && c.Active == true).FirstOrDefault();
                if (record == null)
                {
                    // An entry that is already deleted also ends here, because the query requires
                    // Active to be true.
                    return "Error~We can't find";
                }
                else
                {
                    record.Active = false;
                    record.ModifiedOn = DateTime.Now;
                    record.ModifiedBy = user_id;
                    // LastAction gets a fresh GUID on every change, in deletes as well as saves.
                    record.LastAction = Guid.NewGuid().ToString();
                    // ContinueOnConflict makes LINQ to SQL attempt every pending update before it
                    // reports concurrency conflicts; any exception is turned into an Error~ string
                    // by the catch below.
                    x.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success~";
                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SavePastMedicalHistory(string past_history_id, string user_id, string visit_id, string note_on, string history, string RequestID)
        {
            try
            {
                LINQ_EMRDataContext x = new LINQ_EMRDataContext();
                EMR_PastMedicalHistory record = new EMR_PastMedicalHistory();
                // A null or empty id selects the insert path: the new record gets a generated GUID
                // as MedicalHistoryID, and past_history_id is reassigned to it so that later steps
                // use the same key.
                if (past_history_id == "" || past_history_id == null) //新增
                {
                    record = new EMR_PastMedicalHistory
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        MedicalHistoryID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    x.EMR_PastMedicalHistories.InsertOnSubmit(record);
                    past_history_id = record.MedicalHistoryID;
                }
                else //修改
                {
                    // Unlike delete, this lookup has no Active filter, so an inactive entry can
                    // still be edited; the thrown message reaches the caller as "Error~System
                    // cannot find the record".
                    record = x.EMR_PastMedicalHistories.Where(c => c.MedicalHistoryID == past_history_id).FirstOrDefault();
                    if (record == null)
                        throw new Exception("System cannot find the record");
                }



                // 加入通用字段
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                record.ModifiedBy = user_id;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = Guid.NewGuid().ToString();

                //加入資料        
                record.VisitID = visit_id;
                // The literal text "undefined" is stored as an empty string.
                record.MedicalHistory = history == "undefined" ? "" : history;
                DateTime note_on_i = DateTime.Now;
                // That exact text skips parsing and keeps the current time. Any other value must
                // match yyyy/MM/dd hh:mm:ss tt under en-US, a 12-hour clock with an AM/PM marker,
                // so 02:30:00 PM becomes 14:30. A mismatch also falls back to the current time.
                if (note_on != "NaN/NaN/NaN 12:NaN:00 AM")
                {
                    if (!DateTime.TryParseExact(note_on, "yyyy/MM/dd hh:mm:ss tt", culture, System.Globalization.DateTimeStyles.None, out note_on_i))
                        note_on_i = DateTime.Now;
                }
                record.NoteOn = note_on_i;

                // 檢查是否修改成功                
                var modifiedRecord_History = x.GetChangeSet().Updates.OfType<EMR_PastMedicalHistory>().FirstOrDefault();
                if (modifiedRecord_History != null)
                {
                    // The empty block discards WirteUpdateLog's boolean result, so the save
                    // continues whatever it returns.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(x.EMR_PastMedicalHistories.GetModifiedMembers(modifiedRecord_History).ToList(), past_history_id, user_id)) { }
                }

                x.SubmitChanges();
                // The id is returned after the tilde so a caller can learn the GUID generated on
                // insert.
                return "Success~"+ record.MedicalHistoryID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        // 取得全部
        public static string GetAllPastMedicalHistoryDataJSON(string visit_id)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            // Copies six columns into new view objects, newest CreatedOn first, and serializes
            // them with JavaScriptSerializer, which writes DateTime values in its \/Date(...)\/
            // form.
            List<EMR_PastMedicalHistoryView> user = x.EMR_PastMedicalHistoryViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_PastMedicalHistoryView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                MedicalHistoryID = c.MedicalHistoryID,
                NoteOn = c.NoteOn,
                MedicalHistory = c.MedicalHistory,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            var res = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(user);
            return res;
        }
        // 取得全部
        public static string GetAllPastMedicalHistoryJSON(string RequestID)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            // Uses the same projection as above but without a visit filter, so the result covers
            // every active entry in the view.
            List<EMR_PastMedicalHistoryView> user = x.EMR_PastMedicalHistoryViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_PastMedicalHistoryView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                MedicalHistoryID = c.MedicalHistoryID,
                NoteOn = c.NoteOn,
                MedicalHistory = c.MedicalHistory,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            var res = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(user);
            return res;
        }

        //搜尋
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            // LINQ to SQL translates Contains into a LIKE match on MedicalHistory among active
            // rows; only the ids are fetched.
            List<string> Rtn = x.EMR_PastMedicalHistories.Where(c => c.MedicalHistory.Contains(search_text) && c.Active == true).Select(c => c.MedicalHistoryID).ToList();
            // Exactly one hit returns "1~" plus its id. Zero or several hits return "0~" with a
            // count formatted as N0, so 1234 matches give "0~Found 1,234 record(s)." under a
            // culture that groups with commas.
            if (Rtn.Count == 1)
            {
                return "1~" + Rtn[0].ToString();
            }
            else
            {
                return string.Format("0~Found {0} record(s).", Rtn.Count.ToString("N0"));
            }
        }
        //visit
        public static string GetAllPastMedicalHistoryDataJSONbyVisitID(string visit_id, string RequestID)
        {
            LINQ_EMRDataContext x = new LINQ_EMRDataContext();
            List<EMR_PastMedicalHistoryView> user = x.EMR_PastMedicalHistoryViews.Where(c => c.Active == true && c.VisitID == visit_id).OrderByDescending(c => c.CreatedOn).Select(c => new EMR_PastMedicalHistoryView
            {
                VisitID = c.VisitID,
                VisitNo = c.VisitNo,
                MedicalHistoryID = c.MedicalHistoryID,
                NoteOn = c.NoteOn,
                MedicalHistory = c.MedicalHistory,
                CreatedByCode = c.CreatedByCode
            }).ToList();
            // Builds the output from Newtonsoft JObjects instead. CreatedByCode is not copied, so
            // each item has five properties, and JArray.ToString emits indented JSON.
            Newtonsoft.Json.Linq.JArray json_array = new Newtonsoft.Json.Linq.JArray();
            foreach (EMR_PastMedicalHistoryView row in user)
            {
                dynamic item = new Newtonsoft.Json.Linq.JObject();
                item.VisitID = row.VisitID;
                item.VisitNo = row.VisitNo;
                item.MedicalHistoryID = row.MedicalHistoryID;
                item.NoteOn = row.NoteOn;
                item.MedicalHistory = row.MedicalHistory;
                json_array.Add(item);
            }

            string res = json_array.ToString();
            return res;
        }
        #endregion   
    }
}
