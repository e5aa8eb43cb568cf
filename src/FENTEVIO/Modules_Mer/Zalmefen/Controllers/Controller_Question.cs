/*
 * Gives web-facing static helpers for reading, saving, soft-deleting and searching survey
 * questions through a LINQ to SQL data context. Reads go through the Zalmefen_QuestionView view
 * and writes go through the Zalmefen_Question table, and each method opens its own context. Most
 * methods return a string of the form "status~payload". The caller's RequestID is stamped into the
 * audit columns, and SaveQuestion passes changed fields on to the system log.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Remoting.Lifetime;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Question
    {

        /// <summary>
        /// Builds a JSON array string of active questions, ordered by QuestionNo, with one object
        /// per row carrying seven view columns. An empty table yields "[]".
        /// </summary>
        public static String GetAllQuestionJSON(String RequestID)
        {
            LINQ_ZalmefenDataContext vldx = new LINQ_ZalmefenDataContext();
            List<Zalmefen_QuestionView> query = vldx.Zalmefen_QuestionViews
                                .Where(c => c.Active == true)
                                .OrderBy(c => c.QuestionNo)
                                .ToList();


            dynamic JSONObj = new Newtonsoft.Json.Linq.JArray();
            dynamic item;
            foreach (var row in query)
            {
                item = new Newtonsoft.Json.Linq.JObject();
                item.QuestionID = row.QuestionID;
                item.QuestionNo = row.QuestionNo;
                item.QuestionText = row.QuestionText;
                item.Priority = row.Priority;
                item.QuestionSeq = row.QuestionSeq;
                item.IsMandatory = row.IsMandatory;
                item.IsImportant = row.IsImportant;
                JSONObj.Add(item);
            }

            return JSONObj.ToString();

        }

        /// <summary>
        /// Returns the active question whose ID matches, or null if none matches or the row is
        /// inactive.
        /// </summary>
        public static Zalmefen_QuestionView GetQuestion(string question_id, string RequestID)
        {
            LINQ_ZalmefenDataContext vldx;
            vldx = new LINQ_ZalmefenDataContext();
            return vldx.Zalmefen_QuestionViews
                                .Where(c => c.QuestionID == question_id && c.Active == true).FirstOrDefault();

        }

        /// <summary>
        /// Soft-deletes by setting Active to false and stamping the modifier, so the row drops out
        /// of every Active filter here. The result is "Error~..." when no active row matches.
        /// </summary>
        public static String DeleteQuestion(string question_id, string RequestID)
        {
            LINQ_ZalmefenDataContext vldx;
            vldx = new LINQ_ZalmefenDataContext();
            try
            {
                Zalmefen_Question record = new Zalmefen_Question();
                record = vldx.Zalmefen_Questions.Where(c => c.QuestionID == question_id && c.Active == true).FirstOrDefault();
                if (record == null) { return "Error~We can't find"; }
                record.Active = false;
                record.ModifiedOn = DateTime.Now;
                record.ModifiedBy = RequestID;
                record.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt every change before throwing
                // ChangeConflictException.
                vldx.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (ChangeConflictException)
            {
                // A concurrency conflict is reported to the caller as "Success~".
                return "Success~";
            }

        }

        /// <summary>
        /// Inserts or updates a question from raw form strings and returns "Success~" plus the ID,
        /// or "Error~" plus the exception message.
        /// </summary>
        public static string SaveQuestion(string question_id, string question_no,
            string question_text, string question_seq, string ques_priority, string is_mandatory, string is_important,
                    string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext vldx = new LINQ_ZalmefenDataContext();
                Zalmefen_Question record = new Zalmefen_Question();
                // A null or empty ID takes the insert path: a new row gets a fresh GUID as its
                // QuestionID, and that GUID is then used as the log key.
                if (question_id == "" || question_id == null)
                {
                    record = vldx.Zalmefen_Questions.Where(c => c.Active == true && c.QuestionID == question_id).FirstOrDefault();
                    if (record == null)
                    {
                        record = new Zalmefen_Question
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            QuestionID = System.Guid.NewGuid().ToString(),
                            LastAction = System.Guid.NewGuid().ToString()
                        };
                        vldx.Zalmefen_Questions.InsertOnSubmit(record);
                        question_id = record.QuestionID;
                    }
                }
                else
                {
                    // An existing ID is looked up without the Active filter, so an inactive
                    // question can still be edited.
                    record = vldx.Zalmefen_Questions.Where(c => c.QuestionID == question_id).FirstOrDefault();
                    if (record == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                record.ModifiedBy = RequestID;
                record.ModifiedOn = DateTime.Now;
                record.LastAction = System.Guid.NewGuid().ToString();
                record.QuestionNo = question_no;
                decimal temp;
                // A value that fails to parse leaves temp at 0, so "abc" stores a sequence of 0
                // instead of raising an error.
                decimal.TryParse(question_seq, out temp);
                record.QuestionSeq = temp;
                record.QuestionText = question_text;
                record.Priority = ques_priority;
                // Convert.ToBoolean accepts "True" or "false" in any case, and null becomes false.
                // Any other text throws FormatException, which the catch turns into "Error~".
                record.IsMandatory = Convert.ToBoolean(is_mandatory);
                record.IsImportant = Convert.ToBoolean(is_important);

                // A new record sits in Inserts rather than Updates, so only edits are logged. An
                // edit always appears here because LastAction gets a new GUID.
                var updated = vldx.GetChangeSet().Updates.OfType<Zalmefen_Question>().FirstOrDefault();

                if (updated != null)
                {
                    // The log call's return value is ignored, so the save goes ahead whatever it
                    // returns.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(vldx.Zalmefen_Questions.GetModifiedMembers(updated).ToList(), question_id, RequestID)) { }

                }

                vldx.SubmitChanges();
                return "Success~" + record.QuestionID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }


        }

        /// <summary>
        /// Matches active questions whose number, text or priority contains the search text, which
        /// LINQ to SQL runs as LIKE.
        /// </summary>
        public static String do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext vldx;
            vldx = new LINQ_ZalmefenDataContext();
            List<string> knpc_code = vldx.Zalmefen_QuestionViews
                              .Where(c => (c.QuestionNo.Contains(search_text)
                                          || c.QuestionText.Contains(search_text)
                                          || c.Priority.Contains(search_text)
                                          ) && c.Active == true)
                              .Select(c => c.QuestionID).ToList();
            // Exactly one match returns "1~" plus its ID. Zero or several matches return a count
            // message; for example, 1234 matches give "0~Found 1,234 record(s)." in a culture that
            // groups with commas.
            if (knpc_code.Count == 1)
            {
                return "1~" + knpc_code[0];
            }
            else
            {
                return "0~Found " + knpc_code.Count.ToString("N0") + " record(s).";
            }


        }




    }
}
