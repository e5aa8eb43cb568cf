/*
 * Reads, searches, creates, edits and soft-deletes FAQ records through a LINQ to SQL data context,
 * with a fresh context per call so no state is shared between methods. Reads go to the
 * Zalmefen_FaqViews view and writes go to the Zalmefen_Faqs table. Both are limited to rows
 * flagged Active, except the update lookup in SaveFaq. Write methods return a tilde-separated
 * status string such as "Success~" or "Error~message" instead of throwing. The single-search
 * method also reports its result as "1~id" or "0~message", so callers split on the tilde.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Data.Linq.SqlClient;


using BRARETRO.Modules.Zalmefen.LINQs;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.SqlServer.Server;

using RestSharp.Authenticators;
using BRARETRO.Controllers;




namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_Faq
    {
        public static string GetAllFaqJSON(String RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
 
            DateTime from_date_search = DateTime.Today;
            DateTime to_date_search = DateTime.Today;
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out to_date_search);

            // When search_period is "true", the query keeps entries between the two parsed dates,
            // inclusive. When it is "false", it keeps only entries equal to from_date. Any other
            // value matches nothing. Both bounds are midnight values, and SaveFaq stores dates
            // without a time part. Results come newest first.
            List<Zalmefen_FaqView> data = db.Zalmefen_FaqViews.Where(c => c.Active == true &&
                ((search_period == "true" && c.EntryDateTime >= from_date_search && c.EntryDateTime <= to_date_search) || (search_period == "false" && c.EntryDateTime == from_date_search))).OrderByDescending(c => c.EntryDateTime).ToList();

            // The array and objects are dynamic so that each property assignment below adds a JSON
            // property with that name.
            dynamic arrary_json = new JArray();

            foreach (Zalmefen_FaqView item in data)
            {

                dynamic json = new JObject();

                json.FaqID = item.FaqID;
                json.Category = item.Category;
                json.Category_Uni = item.Category_Uni;
                json.Crop = item.Crop;
                json.Crop_Uni = item.Crop_Uni;
                json.Question = item.Question;
                json.Question_Uni = item.Question_Uni;
                json.Answer = item.Answer;
                json.Answer_Uni = item.Answer_Uni;
                json.UserID = item.UserID;
                json.UserName = item.UserName;
                json.EntryDateTime = item.EntryDateTime;
                json.Publish = item.Publish;
                json.Remark = item.Remark;
               

                arrary_json.Add(json);

            }

            // JArray.ToString produces indented JSON text of every matched row.
            return arrary_json.ToString();

        }

        public static Zalmefen_FaqView GetFaq(String faq_id, String RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // The method returns null when no active row has this id.
            var faq = db.Zalmefen_FaqViews.Where(c => c.FaqID == faq_id && c.Active == true).FirstOrDefault();

            return faq;

        }


        public static String DeleteFaq(String faq_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            String SaveResult;

            try
            {
                Zalmefen_Faq faq = new Zalmefen_Faq();

                // Only an active row can be deleted, so a second delete of the same id reports
                // "Error~We can't find".
                faq = db.Zalmefen_Faqs.Where(c => c.FaqID == faq_id && c.Active == true).FirstOrDefault();

                if (faq == null)
                {
                    SaveResult = "Error~We can't find";
                    return SaveResult;
                }

                // Deletion is soft: the row stays in the table and only loses its Active flag,
                // which hides it from every read in this class.
                faq.Active = false;
                faq.ModifiedOn = DateTime.Now;
                faq.ModifiedBy = RequestID;
                // LastAction gets a new GUID on each change, so each write leaves a distinct
                // marker.
                faq.LastAction = Guid.NewGuid().ToString();


                // ContinueOnConflict tries every pending change before the conflict exception is
                // raised.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                SaveResult = "Success~";
            }
            catch (ChangeConflictException)
            {
                // A change conflict is still reported to the caller as success.
                SaveResult = "Success~";
            }


            return SaveResult;

        }

        public static String SaveFaq(String faq_id, string category, string category_uni, string crop, string crop_uni, string question, string question_uni, string answer, string answer_uni,
            string user_id, string user_name, string entry_date, string publish, string remark, string RequestID)
        {
            String SaveResult;

            try
            {
                LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

                Zalmefen_Faq faq = new Zalmefen_Faq();

                // A null or empty faq_id selects the create path, and any other value selects an
                // update of the existing row.
                if (faq_id == "" || faq_id == null)
                {

                    faq = db.Zalmefen_Faqs.Where(c => c.Active == true && c.FaqID == faq_id).FirstOrDefault();

                    if (faq == null)
                    {
                        faq = new Zalmefen_Faq();
                        faq.CreatedBy = RequestID;
                        faq.CreatedOn = DateTime.Now;
                        faq.Active = true;
                        // A new record gets its id from a new GUID, which is copied back into
                        // faq_id for the update log and the returned result.
                        faq.FaqID = Guid.NewGuid().ToString();
                        faq.LastAction = Guid.NewGuid().ToString();

                        db.Zalmefen_Faqs.InsertOnSubmit(faq);

                        faq_id = faq.FaqID;
                    }

                }
                
                else
                {
                    // This lookup has no Active filter, so a soft-deleted record can still be
                    // edited, though it stays inactive.
                    faq = db.Zalmefen_Faqs.Where(c => c.FaqID == faq_id).FirstOrDefault();
                    if (faq == null)
                        throw new Exception("System cannot find the record");

                }

               
                faq.ModifiedBy = RequestID;
                faq.ModifiedOn = DateTime.Now;
                faq.LastAction = Guid.NewGuid().ToString();

                faq.Category = category;
                faq.Category_Uni = category_uni;
                faq.Crop = crop;
                faq.Crop_Uni = crop_uni;
                faq.Question = question;
                faq.Question_Uni = question_uni;
                faq.Answer = answer;
                faq.Answer_Uni = answer_uni;
                faq.UserName = user_name;

                DateTime estimate_date = DateTime.Today;
                DateTime.TryParseExact(entry_date, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out estimate_date);

                faq.EntryDateTime = estimate_date;
                // A null or empty remark becomes "". Otherwise each "%27" is removed, so "a%27b"
                // is stored as "ab".
                faq.Remark = (string.IsNullOrEmpty(remark)) ? "" : remark.Replace("%27", "");
                // remove ' single quote

                if (user_id != "" && user_id != null && user_id != "undefined")
                {
                    // A value that is not numeric makes Convert.ToInt32 throw, and the outer catch
                    // turns that into "Error~" plus the message.
                    faq.UserID = Convert.ToInt32(user_id);
                }
                else
                {
                    faq.UserID = 0;
                }

              
                // Convert.ToBoolean accepts "true" or "false" in any case and returns false for
                // null. Any other text throws and ends up as an "Error~" result.
                faq.Publish = Convert.ToBoolean(publish);


                // A newly inserted record is listed under Inserts, not Updates, so only edits
                // reach the update log.
                Zalmefen_Faq deComp_old = db.GetChangeSet().Updates.OfType<Zalmefen_Faq>().FirstOrDefault();
                if (deComp_old != null)
                {
                    // This call runs before SubmitChanges because the change set still holds the
                    // original values, so each changed member can be logged with its old and new
                    // value.
                    if (!Controller_SystemLog.WirteUpdateLog(db.Zalmefen_Faqs.GetModifiedMembers(deComp_old).ToList<ModifiedMemberInfo>(), faq_id, RequestID))
                    {
                    }
                }


                db.SubmitChanges();

                SaveResult = "Success~" + faq.FaqID;
            }
            catch (Exception ex)
            {
                SaveResult = "Error~" + ex.Message;

            }

            return SaveResult;


        }

       
        public static string do_single_search(string search_text, String RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Every text column of active rows is matched as a substring, and UserID is compared
            // through its string form. The method gathers only the matching ids.
            List<String> data = db.Zalmefen_FaqViews.Where(c =>
            (
              c.Category.Contains(search_text)
            || c.Category_Uni.Contains(search_text)
            || c.Crop.Contains(search_text)
            || c.Crop_Uni.Contains(search_text)
            || c.Question.Contains(search_text)
            || c.Question_Uni.Contains(search_text)
            || c.Answer.Contains(search_text)
            || c.Answer_Uni.Contains(search_text)
            || c.UserID.ToString().Contains(search_text)
            || c.UserName.Contains(search_text)
            || c.Remark.Contains(search_text)
            ) && c.Active == true
            ).Select(c => c.FaqID).ToList();

            // Exactly one match returns "1~" plus its id. Zero or several matches return "0~" with
            // a count message.
            if (data.Count == 1)
            {
                return "1~" + data[0];
            }
            else
            {
                // The "N0" format prints the count with the current culture's digit grouping, for
                // example 1234 as "1,234" under en-US.
                return String.Format("0~Found {0} record(s).", data.Count.ToString("N0"));
            }
        }
    }



}
