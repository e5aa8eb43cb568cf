/*
 * Runs the basic operations on ORD_Leader records through a LINQ to SQL data context: listing
 * active leaders as JSON, fetching one from a view, soft-deleting, inserting or updating, and text
 * search. Each method creates its own context, so calls share no state and each save or delete is
 * submitted on its own. Deletion never removes rows. It clears Active, and the list, single fetch
 * and search all filter on Active being true. Delete and save report their outcome as
 * "Success~..." or "Error~message" strings instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Zalmefen.LINQs;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_OrdLeader
    {
        // 0 ~ Get all datas in JSON format
        public static string GetAllLeaderJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext context = new LINQ_ZalmefenDataContext();
            // Only active leaders are listed, sorted by LeaderName; with no active rows the result
            // is an empty JSON array.
            List<ORD_Leader> datas = context.ORD_Leaders.Where(c => c.Active == true).OrderBy(c => c.LeaderName).ToList();
            dynamic mycontent = new JArray();
            foreach (ORD_Leader single_data in datas)
            {
                dynamic single_content = new JObject();
                single_content.LeaderID = single_data.LeaderID;
                single_content.LeaderName = single_data.LeaderName;
                single_content.LeaderNameEnglish = single_data.LeaderNameEnglish;
                single_content.Description = single_data.Description;
                single_content.Note = single_data.Note;

                mycontent.Add(single_content);
            }

            return mycontent.ToString();
        }

        // 1 ~ Get single leader (and detail if any) by leader ID
        public static ORD_LeaderView GetLeader(string leader_id, string RequestID)
        {
            // Returns null when no active leader has this ID, so callers must check for null
            // before use.
            LINQ_ZalmefenDataContext context = new LINQ_ZalmefenDataContext();

            // Main content
            return context.ORD_LeaderViews.Where(c => c.LeaderID == leader_id && c.Active == true).FirstOrDefault();
        }

        // 2 ~ Delete one leader by its id
        public static string DeleteOrder(string leader_id, string RequestID)
        {
            LINQ_ZalmefenDataContext context = new LINQ_ZalmefenDataContext();
            string result = "";

            try
            {
                ORD_Leader del = new ORD_Leader();
                del = context.ORD_Leaders.Where(c => c.LeaderID == leader_id && c.Active == true).FirstOrDefault();
                // An unknown ID and an already deactivated ID both end here, so deleting the same
                // leader twice fails the second time.
                if (del == null)
                {
                    result = "Error~We can't find";
                    return result;
                }

                // This is a soft delete: the row stays in the table, and clearing Active hides it
                // from every other method except the update path of SaveLeader.
                del.Active = false;
                del.ModifiedOn = DateTime.Now;
                del.ModifiedBy = RequestID;
                del.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts every change and raises one
                // ChangeConflictException afterwards, which the catch below turns into an "Error~"
                // string.
                context.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                result = "Success~";
            }
            catch (Exception ex)
            {
                result = "Error~" + ex.Message;
            }

            return result;
        }

        // 3 ~ Insert (or update) leader
        public static string SaveLeader(string leader_id, string name, string engname, string desc, string note, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext context = new LINQ_ZalmefenDataContext();
                // Temporary variable
                ORD_Leader tmp = new ORD_Leader();
                // A null or empty ID selects the insert path; any other value is treated as an
                // existing leader to update.
                if (leader_id == "" || leader_id == null)
                {
                    // Insert, first check for dups
                    tmp = context.ORD_Leaders.Where(c => c.Active == true && c.LeaderID == leader_id).FirstOrDefault();
                    if (tmp == null)
                    {
                        // A new leader gets a fresh GUID as its ID and is created active with
                        // creation stamps set.
                        tmp = new ORD_Leader { CreatedBy = RequestID, CreatedOn = DateTime.Now, Active = true, LeaderID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        context.ORD_Leaders.InsertOnSubmit(tmp);
                        // leader_id is reassigned so the log call below gets the new ID.
                        leader_id = tmp.LeaderID;
                    }
                }
                else
                {
                    // Update
                    tmp = context.ORD_Leaders.Where(c => c.LeaderID == leader_id).FirstOrDefault();
                    // The update looks up by ID alone, so a deactivated leader can still be
                    // edited, and its Active flag is left unchanged.
                    if (tmp == null) throw new Exception("System cannot find the record");
                }

                // Set field
                tmp.LeaderName = name;
                tmp.LeaderNameEnglish = engname;
                tmp.Description = desc;
                tmp.Note = note;

                tmp.ModifiedBy = RequestID;
                tmp.ModifiedOn = DateTime.Now;
                tmp.LastAction = Guid.NewGuid().ToString();

                // Create log (only for update)
                var pendingUpdate = context.GetChangeSet().Updates.OfType<ORD_Leader>().FirstOrDefault();
                // Inserted rows appear under Inserts, not Updates, so only the update path writes
                // a log. GetModifiedMembers must run before SubmitChanges, because submitting
                // clears change tracking.
                if (pendingUpdate != null)
                {
                    var oldValues = context.ORD_Leaders.GetModifiedMembers(pendingUpdate).ToList();
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(oldValues, leader_id, RequestID))
                    {
                        // :(( failed to log, nothing to do. 
                        // can't init connection.Submit() individually else it'll break the whole insert cycle.
                    }
                }

                // A single submit writes either the insert or the update.
                context.SubmitChanges();

                // Return value
                return "Success~" + tmp.LeaderID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        // 4 ~ Z single search
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext context = new LINQ_ZalmefenDataContext();
            // Contains becomes a SQL LIKE match, so a leader matches when any of the four text
            // fields holds the search text.
            List<string> results = context.ORD_LeaderViews.Where(c => (c.LeaderName.Contains(search_text)
                                                                        || c.LeaderNameEnglish.Contains(search_text)
                                                                        || c.Description.Contains(search_text)
                                                                        || c.Note.Contains(search_text)
                                                                        ) && c.Active == true).Select(c => c.LeaderID).ToList();
            // Only exactly one match returns an ID, e.g. "1~<id>". Zero or three matches give
            // "0~Found 0 record(s)." or "0~Found 3 record(s).", and N0 adds group separators to
            // large counts.
            if (results.Count == 1)
            {
                return "1~" + results[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", results.Count.ToString("N0"));
            }
        }
    }
}
