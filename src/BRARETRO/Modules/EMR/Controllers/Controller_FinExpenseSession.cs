/*
 * Reads, searches, creates, edits and soft-deletes expense session records through the finance
 * LINQ to SQL data context, each public method opening its own context. Every method first asks
 * Controller_User_Access whether RequestID may perform read, create, update or delete on the
 * FINANCE program. The read methods throw when access is refused, while the save and delete
 * methods catch every exception and report it as an "Error~" string. Deleting sets Active to false
 * rather than removing the row, and every listing and search filters on Active, so deleted rows
 * vanish from all results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using System.Web.SessionState;
using System.Web.Services;
using System.Web.Script.Serialization;
using BRARETRO;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_FinExpenseSession
    {
        /// <summary>
        /// Program code passed to every access check in this class; the action string varies per
        /// method.
        /// </summary>
        private static string AccessProgramCode = "FINANCE";

        /// <summary>
        /// Returns every active session as full view rows, sorted by expense code ascending.
        /// </summary>
        public static List<Fin_ExpenseSessionView> GetAllExpenseSession(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            return (from r in db.Fin_ExpenseSessionViews
                    where r.Active == true
                    orderby r.ExpenseCode
                    select r).ToList();
        }

        /// <summary>
        /// Looks up one active session by ID and returns null when it is missing or inactive.
        /// </summary>
        public static Fin_ExpenseSessionView GetExpenseSession(string session_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            return (from c in db.Fin_ExpenseSessionViews
                    where c.ExpenseSessionID == session_id && c.Active == true
                    select c).FirstOrDefault();
        }

        /// <summary>
        /// Soft-deletes a session and answers "Success~" or "Error~" plus a message instead of
        /// throwing, since the access check sits inside the try.
        /// </summary>
        public static string DeleteExpenseSession(string session_id, string user_id, string RequestID)
        {
            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    throw new Exception("No Access.");
                }

                Fin_ExpenseSession i = new Fin_ExpenseSession();

                i = (from c in db.Fin_ExpenseSessions
                     where c.ExpenseSessionID == session_id && c.Active == true
                     select c).FirstOrDefault();

                // A missing ID and an already deleted row both land here, because the query only
                // matches active rows.
                if (i == null)
                {
                    return "Error~We can't find";
                }

                i.Active = false;
                i.ModifiedOn = DateTime.Now;
                i.ModifiedBy = user_id;
                // LastAction receives a fresh GUID on every write, here and in SaveExpenseSession.
                i.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict attempts every pending update before reporting conflicts; a
                // conflict surfaces as an exception that the catch turns into "Error~".
                db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Creates a session when session_id is null or empty, otherwise updates the existing one,
        /// and answers "Success~" plus the record ID or "Error~" plus a message. The two branches
        /// check different access actions and differ in how they look for a duplicate title.
        /// </summary>
        public static string SaveExpenseSession(string session_id, string user_id
                , string code, string title, string desc, string acc_code, string seq , string search
                , string RequestID)
        {
            try
            {
                LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

                Fin_ExpenseSession i = new Fin_ExpenseSession();
                Fin_ExpenseSession s = new Fin_ExpenseSession();

                if (session_id == "" || session_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        throw new Exception("No Access.");
                    }

                    i = new Fin_ExpenseSession()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        ExpenseSessionID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };

                    // Queued only; the row reaches the database at SubmitChanges, so the
                    // duplicate-title query below runs against the database and does not see this
                    // pending insert.
                    db.Fin_ExpenseSessions.InsertOnSubmit(i);

                    session_id = i.ExpenseSessionID;

                    s = (from c in db.Fin_ExpenseSessions
                         where c.SessionTitle == title && c.Active == true
                         select c).FirstOrDefault();

                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        throw new Exception("No Access.");
                    }

                    // This lookup does not filter on Active, so an inactive record can still be
                    // updated.
                    i = (from c in db.Fin_ExpenseSessions
                         where c.ExpenseSessionID == session_id
                         select c).FirstOrDefault();

                    if (i == null)
                        throw new Exception("System cannot find the record");

                    // Excludes the record being edited so that keeping its own title is not
                    // counted as a clash.
                    s = (from c in db.Fin_ExpenseSessions
                         where c.SessionTitle == title && c.ExpenseSessionID != session_id && c.Active == true
                         select c).FirstOrDefault();
                }

                // A clash makes the code try numbered titles. Example: with "Travel" and
                // "Travel(1)" both active, the loop tests "Travel" and finds it, tests "Travel(1)"
                // and finds it, then tests "Travel(2)", finds nothing, and that becomes the title.
                if (s != null)
                {
                    int count = 1;
                    string resultSecName = title;
                    string add = title;
                    bool conf = true;


                    while (conf)
                    {
                        // Unlike the update-branch query above, this loop query does not exclude
                        // the record being saved, so its own current title also counts as taken.
                        s = (from c in db.Fin_ExpenseSessions
                             where c.SessionTitle == resultSecName && c.Active == true
                             select c).FirstOrDefault();

                        if (s != null)
                        {
                            // The suffix is always appended to the original title, held in add, so
                            // the result is "Travel(2)" and never "Travel(1)(2)".
                            resultSecName = string.Format("{0}({1})", add, count++);
                            conf = true;
                        }
                        else
                        {
                            conf = false;
                        }
                    }

                    title = resultSecName;
                }

                CultureInfo culture = new CultureInfo("en-US");

                i.ModifiedBy = user_id;
                i.ModifiedOn = DateTime.Now;
                i.LastAction = Guid.NewGuid().ToString();
                // The "%27" replacement happens after the uniqueness check, so that check compared
                // the title still in its encoded form.
                i.SessionTitle = title.Replace("%27", "'");
                i.ExpenseCode = code;
                i.Description = desc;
                i.AccountCode = acc_code;
                decimal result;
                // If parsing fails, for example on an empty or non-numeric seq, result is left at
                // zero, so Seq is stored as 0 with no error.
                decimal.TryParse(seq, out result);
                i.Seq = result;
                i.SearchWords = search;

                // Only entities loaded and then modified appear under Updates, so on the create
                // path item is null and no update log is written.
                System.Data.Linq.ChangeSet dc = db.GetChangeSet();
                var item = dc.Updates.OfType<Fin_ExpenseSession>().FirstOrDefault();

                if (item != null)
                {
                    // Passes the changed members of the updated entity to the system log, keyed by
                    // session and user, before the changes are committed.
                    if (Controller_SystemLog.WirteUpdateLog(db.Fin_ExpenseSessions.GetModifiedMembers(item).ToList(), session_id, user_id))
                    {

                    }
                }

                // Commits the insert or update; any failure here is caught below and returned as
                // "Error~".
                db.SubmitChanges();


                return "Success~" + i.ExpenseSessionID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Serialises all active sessions, newest first by CreatedOn, into a JSON array with
        /// JavaScriptSerializer.
        /// </summary>
        public static string GetAllExpenseSessionDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            // Copies the selected columns into new view objects, so the JSON carries only these
            // fields.
            List<Fin_ExpenseSessionView> app = (from c in db.Fin_ExpenseSessionViews
                                                where c.Active == true
                                                orderby c.CreatedOn descending
                                                select new Fin_ExpenseSessionView
                                                {
                                                    ExpenseSessionID = c.ExpenseSessionID,
                                                    SessionTitle = c.SessionTitle,
                                                    ExpenseCode = c.ExpenseCode,
                                                    Description = c.Description,
                                                    AccountCode = c.AccountCode,
                                                    Seq = c.Seq,
                                                    SearchWords = c.SearchWords,
                                                    CreatedByCode = c.CreatedByCode
                                                }).ToList();

            var sy = new JavaScriptSerializer().Serialize(app);
            return sy;
        }

        /// <summary>
        /// Returns the same fields and JSON shape as GetAllExpenseSessionDataJSON, but ordered by
        /// title descending.
        /// </summary>
        public static string GetAllExpenseSessionJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            List<Fin_ExpenseSessionView> app = (from c in db.Fin_ExpenseSessionViews
                                                where c.Active == true
                                                orderby c.SessionTitle descending
                                                select new Fin_ExpenseSessionView
                                                {
                                                    ExpenseSessionID = c.ExpenseSessionID,
                                                    SessionTitle = c.SessionTitle,
                                                    ExpenseCode = c.ExpenseCode,
                                                    Description = c.Description,
                                                    AccountCode = c.AccountCode,
                                                    Seq = c.Seq,
                                                    SearchWords = c.SearchWords,
                                                    CreatedByCode = c.CreatedByCode
                                                }).ToList();

            var sy = new JavaScriptSerializer().Serialize(app);
            return sy;
        }

        /// <summary>
        /// Matches search_text against title, expense code, account code and description. It
        /// answers "1~" plus the ID only on exactly one hit and otherwise "0~Found N record(s).",
        /// so both zero hits and 1,234 hits give a "0~" answer.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            List<string> ret = (from e in db.Fin_ExpenseSessionViews
                                where (e.SessionTitle.Contains(search_text) || e.ExpenseCode.Contains(search_text) || e.AccountCode.Contains(search_text) || e.Description.Contains(search_text))
                                && e.Active == true
                                select e.ExpenseSessionID).ToList();

            if (ret.Count == 1)
            {
                return "1~" + ret[0];
            }
            else
            {
                // The N0 format adds group separators according to the current culture.
                return String.Format("0~Found {0} record(s).", ret.Count.ToString("N0"));
            }
        }

        /// <summary>
        /// Searches active sessions by code, title or account code, but not by description, and
        /// returns a JSON array built with Newtonsoft.
        /// </summary>
        public static string SearchAllSessionDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQ_FinanceDataContext db = new LINQ_FinanceDataContext();

            // An empty searchText satisfies the first branch, so the query returns every active
            // session.
            var App = from c in db.Fin_ExpenseSessionViews
                      where c.Active == true
                      && ((searchText == "") || (searchText != "" && (c.ExpenseCode.Contains(searchText) || c.SessionTitle.Contains(searchText) || c.AccountCode.Contains(searchText))))
                      select c;

            // The ordering by expense code, descending, runs in memory after the rows are fetched.
            var wf = from c in App.ToList() orderby c.ExpenseCode descending select c;

            // dynamic lets each JObject property be assigned by name; each property becomes a key
            // in the output.
            dynamic dyn = new JArray();
            foreach (var app in wf)
            {
                dynamic obj = new JObject();
                obj.ExpenseSessionID = app.ExpenseSessionID;
                obj.SessionTitle = app.SessionTitle;
                obj.ExpenseCode = app.ExpenseCode;
                obj.Description = app.Description;
                obj.AccountCode = app.AccountCode;
                obj.Seq = app.Seq;
                obj.SearchWords = app.SearchWords;
                obj.CreatedByCode = app.CreatedByCode;
                dyn.Add(obj);
            }

            // JToken.ToString produces indented JSON.
            string result = dyn.ToString();
            return result;
        }
    }
}
