/*
 * Reads, searches, soft-deletes and saves survey question records through a LINQ to SQL data
 * context. Results come back as JSON text, an entity, or a string of the form "status~payload".
 * Each method creates its own data context, so calls share no state. Deleting only clears Active,
 * and every read and search keeps active rows only. Saves stamp audit fields with the caller's
 * RequestID and, for updates, hand the changed members to the system log before submitting.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Data.Linq;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Survey
    {
        public static string GetAllSurveyJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();



            // Only active surveys are kept, ordered by question text, and ToList runs the query
            // once before the JSON is built.
            var data = (from c in db.Zalmefen_Surveys
                        where c.Active == true
                        orderby c.Question
                        select c).ToList();

            // The dynamic JArray and JObject let properties be set by name, and each row becomes
            // one object. With no rows the result is the text "[]".
            dynamic item = new JArray();
            foreach (var row in data)
            {
                dynamic jsondata = new JObject();
                jsondata.SurveyID = row.SurveyID;
                jsondata.Question = row.Question;
                jsondata.OptionA = row.OptionA;
                jsondata.OptionB = row.OptionB;
                jsondata.OptionC = row.OptionC;
                jsondata.OptionD = row.OptionD;
                jsondata.Option = row.Option;
                jsondata.Remark = row.Remark;
                item.Add(jsondata);
            }

            string json = item.ToString();

            return json;
        }


        public static Zalmefen_SurveyView GetSurvey(string survey_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Reads from the view rather than the table and returns null when the ID is unknown or
            // the record is inactive.
            var data = db.Zalmefen_SurveyViews.Where(c => c.SurveyID == survey_id && c.Active == true).FirstOrDefault();

            return data;
        }

        public static string DeleteSurvey(string survey_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            try
            {

                Zalmefen_Survey obj = new Zalmefen_Survey();
                obj = db.Zalmefen_Surveys.Where(c => c.SurveyID == survey_id && c.Active == true).FirstOrDefault();
                // A missing or already inactive record gives an error string, so a second delete
                // of the same ID reports an error.
                if (obj == null) return "Error~We can't find";

                obj.Active = false;
                obj.ModifiedOn = DateTime.Now;
                obj.ModifiedBy = RequestID;
                obj.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict attempts every pending update and then throws
                // ChangeConflictException if any conflicted, which the catch below still reports
                // as success.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (ChangeConflictException)
            {
                return "Success~";
            }

        }

        public static string SaveSurvey(string survey_id, string question, string option, string optionA, string optionB, string optionC, string optionD, string remark, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                var obj = new Zalmefen_Survey();

                // A null or empty ID means create: if no active record matches, a new one is
                // inserted with a fresh GUID as its SurveyID.
                if (survey_id == "" || survey_id == null)
                {
                    obj = (from c in db.Zalmefen_Surveys
                           where c.Active == true && c.SurveyID == survey_id
                           select c).FirstOrDefault();

                    if (obj == null)
                    {
                        obj = new Zalmefen_Survey
                        {
                            CreatedBy = RequestID,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            SurveyID = Guid.NewGuid().ToString(),

                            LastAction = Guid.NewGuid().ToString(),
                        };
                        db.Zalmefen_Surveys.InsertOnSubmit(obj);
                        // The new ID is copied back so the log call and the returned string use
                        // it.
                        survey_id = obj.SurveyID;
                    }

                }
                else
                {
                    // The update path ignores Active, so inactive surveys can still be edited. An
                    // unknown ID throws and comes back as "Error~" plus the message.
                    obj = (from c in db.Zalmefen_Surveys where c.SurveyID == survey_id select c).FirstOrDefault();

                    if (obj == null)
                        throw new Exception("System cannot find the record");
                }

                obj.Question = question;
                obj.Option = option;
                obj.OptionA = optionA;
                obj.OptionB = optionB;
                obj.OptionC = optionC;
                obj.OptionD = optionD;
                obj.ModifiedBy = RequestID;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.Remark = remark;
                // Only modified existing entities appear in Updates, so inserts skip logging. The
                // log's return value has no effect on the save.
                var getUpdateSets = db.GetChangeSet().Updates
                    .OfType<Zalmefen_Survey>()
                    .FirstOrDefault();
                if (getUpdateSets != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(db.Zalmefen_Surveys.GetModifiedMembers(getUpdateSets).ToList(), survey_id, RequestID))
                    {
                    }
                }

                db.SubmitChanges();

                // For example, a new record returns "Success~" followed by its generated GUID.
                return "Success~" + obj.SurveyID;

            }
            catch (Exception ex)
            {

                return "Error~" + ex.Message;

            }


        }

        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Contains becomes a SQL LIKE search over the question, options A to D and remark, but
            // not Option.
            var data = db.Zalmefen_SurveyViews.Where(c => (c.Question.Contains(search_text) || c.OptionA.Contains(search_text) || c.OptionB.Contains(search_text)
               || c.OptionC.Contains(search_text) || c.OptionD.Contains(search_text) || c.Remark.Contains(search_text)) && c.Active == true)
                .Select(c => c.SurveyID).ToList();
            // Exactly one match returns "1~" plus its ID. Otherwise, for example with 3 matches,
            // it returns "0~Found 3 record(s).", and N0 adds group separators for large counts.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                return "0~Found " + data.Count.ToString("N0") + " record(s).";
            }
        }
    }
}
