/*
 * Reads, soft-deletes, saves and searches survey answers through the LINQ_ZalmefenDataContext and
 * returns results as JSON text or as "Status~payload" strings. Each method opens its own data
 * context, so no tracked state is shared between calls. Reads go through the
 * Zalmefen_SurveyAnswerViews view, while writes go to the Zalmefen_SurveyAnswers table. Removed
 * answers stay in the table with Active set to false, and every query filters them out by Active.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BRARETRO.Modules.Zalmefen.LINQs;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using System.Data.Linq;


namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_SurveyAnswer
    {
        /// <summary>
        /// Builds a JSON array of every active answer, newest CreatedOn first, with one object per
        /// view row.
        /// </summary>
        public static String GetAllSurveyAnswerJSON(String RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            List<Zalmefen_SurveyAnswerView> data = DB.Zalmefen_SurveyAnswerViews.Where(c => c.Active == true)
                .OrderByDescending(c => c.CreatedOn).ToList();
            dynamic root = new JArray();
            foreach (Zalmefen_SurveyAnswerView item in data)
            {
                dynamic _item = new JObject();
                _item.AnswerID = item.AnswerID;
                _item.MobileID = item.MobileID;
                _item.CustomerName = item.CustomerName;
                _item.CustomerPhone = item.CustomerPhone;
                _item.AnswerA = item.AnswerA;
                _item.AnswerB = item.AnswerB;
                _item.AnswerC = item.AnswerC;
                _item.AnswerD = item.AnswerD;
                _item.Question = item.Question;
                _item.SurveyID = item.SurveyID;
                _item.Remark = item.Remark;

                root.Add(_item);
            }

            return root.ToString();
        }

        /// <summary>
        /// Returns the active answers of one survey as a JSON array, sorted by Question in
        /// descending text order rather than by date.
        /// </summary>
        public static String GetAllAnswerJSONBySurvey(String RequestID, String survey_id)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            List<Zalmefen_SurveyAnswerView> data = DB.Zalmefen_SurveyAnswerViews.Where(c => c.Active == true && c.SurveyID == survey_id)
                .OrderByDescending(c => c.Question).ToList();
            dynamic root = new JArray();
            foreach (Zalmefen_SurveyAnswerView item in data)
            {
                dynamic _item = new JObject();
                _item.AnswerID = item.AnswerID;
                _item.SurveyID = item.SurveyID;
                _item.Question = item.Question;
                _item.MobileID = item.MobileID;
                _item.CustomerPhone = item.CustomerPhone;
                _item.CustomerName = item.CustomerName;
                _item.AnswerA = item.AnswerA;
                _item.AnswerB = item.AnswerB;
                _item.AnswerC = item.AnswerC;
                _item.AnswerD = item.AnswerD;
                _item.Remark = item.Remark;

                root.Add(_item);
            }

            return root.ToString() ;
        }

        /// <summary>
        /// Returns null when the id is unknown or the answer has been deactivated.
        /// </summary>
        public static Zalmefen_SurveyAnswerView GetSurveyAnswer(String answer_id, String RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            return DB.Zalmefen_SurveyAnswerViews.Where(c => c.AnswerID == answer_id && c.Active == true).FirstOrDefault();
        }

        public static String DeleteSurveyAnswer(String answer_id, String RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            Zalmefen_SurveyAnswer item;
            try
            {
                item = new Zalmefen_SurveyAnswer();
                // Only an active row can be deleted, so deleting the same id twice gives "Error~We
                // can't find" on the second call.
                item = DB.Zalmefen_SurveyAnswers.Where(c => c.AnswerID == answer_id && c.Active == true).FirstOrDefault();
                if (item == null)
                {
                    return "Error~We can't find";
                }
                // A soft delete: the row stays in the table and is hidden from every query here by
                // the Active filter.
                item.Active = false;
                item.ModifiedOn = DateTime.Now;
                item.ModifiedBy = RequestID;
                // LastAction gets a fresh GUID on every write, so each change leaves a distinct
                // marker on the row.
                item.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, every pending change is attempted and conflicts are
                // collected, and a ChangeConflictException is raised only after all have been
                // tried.
                DB.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";
            }
            catch (ChangeConflictException)
            {
                // A concurrency conflict is reported to the caller as "Success~" as well.
                return "Success~";
            }
        }

        /// <summary>
        /// Inserts a new answer when answer_id is null or empty, and otherwise updates the row with
        /// that id. It returns "Success~" plus the AnswerID, or "Error~" plus the exception
        /// message.
        /// </summary>
        public static String SaveSurveyAnswer(String answer_id, String mobile, String customer_name, String customer_phone
            , String answerA, String answerB, String answerC, String answerD, String survey_id, String remark, String RequestID)
        {
            try
            {

                LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
                Zalmefen_SurveyAnswer item = new Zalmefen_SurveyAnswer();
                if (answer_id == "" || answer_id == null)
                {
                    // If this lookup finds no active row, a new answer is built with generated
                    // AnswerID and LastAction GUIDs and queued for insert.
                    item = DB.Zalmefen_SurveyAnswers.Where(c => c.Active == true && c.AnswerID == answer_id).FirstOrDefault();
                    if (item == null)
                    {
                        item = new Zalmefen_SurveyAnswer()
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            AnswerID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };

                        DB.Zalmefen_SurveyAnswers.InsertOnSubmit(item);
                        // The generated id replaces the empty input, so the later log call and the
                        // return value carry the new key.
                        answer_id = item.AnswerID;
                    }
                }
                else
                {
                    // This lookup has no Active filter, so a deactivated answer can still be
                    // updated by its id.
                    item = DB.Zalmefen_SurveyAnswers.Where(c => c.AnswerID == answer_id).FirstOrDefault();
                    if (item == null)
                        throw new Exception("System cannot find the record");
                }

                item.ModifiedBy = RequestID;
                item.ModifiedOn = DateTime.Now;
                item.LastAction = Guid.NewGuid().ToString();
                item.MobileID = mobile;
                item.CustomerName = customer_name;
                item.CustomerPhone = customer_phone;
                item.AnswerA = answerA;
                item.AnswerB = answerB;
                item.AnswerC = answerC;
                item.AnswerD = answerD;
                item.SurveyID = survey_id;
                item.Remark = remark;

                // A new row is listed under Inserts in the change set, not Updates, so only edits
                // to an existing row are passed to the update log.
                object _item = DB.GetChangeSet().Updates.OfType<Zalmefen_SurveyAnswer>().FirstOrDefault();
                if (_item != null)
                {
                    // GetModifiedMembers reads the original and current value of each changed
                    // field, so it must run before SubmitChanges.
                    if (Controller_SystemLog.WirteUpdateLog(DB.Zalmefen_SurveyAnswers.GetModifiedMembers(_item as Zalmefen_SurveyAnswer).ToList(), answer_id, RequestID))
                    {

                    }
                }

                DB.SubmitChanges();
                return "Success~" + item.AnswerID;
            }
            catch (Exception xe)
            {
                // Any failure, including the "cannot find" case above, becomes an "Error~" string
                // instead of an exception.
                return "Error~" + xe.Message;

            }
        }

        /// <summary>
        /// Searches active answers whose MobileID, CustomerName, CustomerPhone or Remark contains
        /// the text.
        /// </summary>
        public static String do_single_search(String search_text, String RequestID)
        {
            LINQ_ZalmefenDataContext DB = new LINQ_ZalmefenDataContext();
            // Contains is turned into a SQL LIKE test, so an empty search_text matches every
            // non-null field.
            List<String> data = DB.Zalmefen_SurveyAnswerViews.Where(c => (c.MobileID.Contains(search_text) || c.CustomerName.Contains(search_text) || c.CustomerPhone.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true)
                .Select(c => c.AnswerID).ToList();
            // Only an exact single match returns its AnswerID as "1~id". Zero or several matches
            // return "0~" with a count.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                // N0 adds group separators and no decimals, so 1234 becomes "1,234" under an
                // English culture.
                return String.Format("0~Found {0} record(s).", data.Count.ToString("N0"));

            }
        }
    }
}
