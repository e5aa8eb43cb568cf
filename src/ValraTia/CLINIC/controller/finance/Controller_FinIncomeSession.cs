/*
 * Reads, searches, saves and soft-deletes income session records through the finance LINQ to SQL
 * data context. Every method first checks program access under the "FINANCE" code for a read,
 * create, update or delete action. Reads use the Fin_IncomeSessionViews view and keep only Active
 * rows, while writes go through the Fin_IncomeSessions table. Each call builds its own data
 * context, so calls share no state beyond the constant access code. The two write methods report
 * failures as "Error~" strings, while the read methods let an access denial escape as an
 * exception.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{ 
    public class Controller_FinIncomeSession
    {

        /// <summary>
        /// Program code passed to every access check in this class, so all permission decisions
        /// depend on this value.
        /// </summary>
        private static string AccessProgramCode = "FINANCE";

        public static List<Fin_IncomeSessionView> GetAllIncomeSession(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // ToList runs the query at once, so the caller gets active sessions sorted by
            // IncomeCode ascending.
            return dbc.Fin_IncomeSessionViews.Where(c => c.Active == true).OrderBy(c => c.IncomeCode).ToList();

        }

        public static Fin_IncomeSessionView GetIncomeSession(string session_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // Returns null when no active row has this ID, including a record that exists but was
            // soft-deleted.
            return dbc.Fin_IncomeSessionViews.Where(c => c.IncomeSessionID == session_id && c.Active == true).FirstOrDefault();
        }

        public static string DeleteIncomeSession(string session_id, string user_id, string RequestID)
        {
            string result;
            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            try
            {
                // The check sits inside the try, so a denial comes back as "Error~No Access."
                // instead of an exception.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                Fin_IncomeSession session = new Fin_IncomeSession();
                // Only active rows match, so deleting an already deleted session returns the
                // not-found error.
                session = dbc.Fin_IncomeSessions.Where(c => c.IncomeSessionID == session_id && c.Active == true).FirstOrDefault();
                if (session == null)
                {
                    result = "Error~We can't find";
                    return result;
                }

                // The row is flagged inactive rather than removed, which hides it from every
                // Active-filtered query here.
                session.Active = false;
                session.ModifiedOn = DateTime.Now;
                session.ModifiedBy = user_id;
                session.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL try all pending updates before raising any
                // conflict exception, which the catch turns into an "Error~" result.
                dbc.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                result = "Success~";

            }
            catch (Exception ex)
            {
                result = "Error~" + ex.Message;
            }

            return result;
        }


        /// <summary>
        /// A null or empty session_id inserts a new session; any other value updates the existing
        /// one. Returns "Success~" plus the record ID, or "Error~" plus the exception message.
        /// </summary>
        public static string SaveIncomeSession(string session_id, string user_id, string code, string title, string desc, string acc_code, string seq, string search, string RequestID)
        {
            string result;
            LINQ_FinanceDataContext dbc;

            try
            {
                dbc = new LINQ_FinanceDataContext();
                Fin_IncomeSession session = new Fin_IncomeSession();
                Fin_IncomeSession tmpSession = new Fin_IncomeSession();

                #region Checking Record
                if (session_id == "" || session_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        throw new Exception("No Access.");

                    //Insert
                    session = new Fin_IncomeSession()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,

                        IncomeSessionID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    // InsertOnSubmit only queues the row. session_id is switched to the new GUID
                    // so the log step and the result use it.
                    dbc.Fin_IncomeSessions.InsertOnSubmit(session);
                    session_id = session.IncomeSessionID;

                    // The new row is not submitted yet, so this duplicate-title lookup cannot
                    // match the row itself.
                    tmpSession = dbc.Fin_IncomeSessions.Where(c => c.SessionTitle == title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    //Update
                    session = dbc.Fin_IncomeSessions.Where(c => c.IncomeSessionID == session_id).FirstOrDefault();
                    // This lookup has no Active filter, so a soft-deleted session can still be
                    // edited, and it stays inactive.
                    if (session == null)
                        throw new Exception("System cannot find the record");

                    // Excluding the record's own ID lets an update keep its current title without
                    // counting as a duplicate.
                    tmpSession = dbc.Fin_IncomeSessions.Where(c => c.SessionTitle == title && c.IncomeSessionID != session_id && c.Active == true).FirstOrDefault();
                }

                if (tmpSession != null)
                {
                    int i = 1;
                    string addString = title;
                    string resultSecName = title;
                    bool isChecking = true;
                    // Tries the bare title first, then appends counters until no active row has
                    // the name. Example: "Fee" and "Fee(1)" both exist, so the loop tries "Fee",
                    // then "Fee(1)", and settles on "Fee(2)".
                    while (isChecking) // check dupicated
                    {
                        tmpSession = dbc.Fin_IncomeSessions.Where(c => c.SessionTitle == resultSecName && c.Active == true).FirstOrDefault();
                        if (tmpSession != null)
                        {
                            resultSecName = addString + "(" + (i++).ToString() + ")";
                            isChecking = true;
                        }
                        else
                        {
                            isChecking = false;
                        }
                    }
                    title = resultSecName;
                }

                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");

                #endregion

                #region Update Record
                session.ModifiedBy = user_id;
                session.ModifiedOn = DateTime.Now;
                session.LastAction = Guid.NewGuid().ToString();
                // %27 becomes an apostrophe only after the duplicate search, so that search
                // compared the title as it was received.
                session.SessionTitle = title.Replace("%27", "'");
                session.IncomeCode = code;
                session.Description = desc;
                session.AccountCode = acc_code;

                decimal tmpSeq = 0;
                // An empty or unparseable seq leaves tmpSeq at 0, because TryParse writes 0 on
                // failure. Parsing uses the current culture.
                decimal.TryParse(seq, out tmpSeq);
                session.Seq = tmpSeq;

                session.SearchWord = search;

                #endregion

                #region Write Log

                // ChangeSet.Updates holds only modified existing rows, so an insert writes no
                // update log. This step must run before SubmitChanges, which resets change
                // tracking and would leave GetModifiedMembers with nothing to report.
                Fin_IncomeSession _session = dbc.GetChangeSet().Updates.OfType<Fin_IncomeSession>().FirstOrDefault();
                if (_session != null)
                {
                    // The log call's result does not affect the save, which goes ahead either way.
                    if (Controller_SystemLog.WirteUpdateLog(dbc.Fin_IncomeSessions.GetModifiedMembers(_session).ToList(), session_id, user_id))
                    {
                        //Log was saved.
                    }
                }

                #endregion

                dbc.SubmitChanges();
                result = "Success~" + session.IncomeSessionID;
            }
            catch (Exception ex)
            {
                // Access denials, a missing record and database errors all end here as "Error~"
                // plus the message.
                result = "Error~" + ex.Message;
            }
            return result;
        }

        public static string GetAllIncomeSessionDataJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // Newest first by CreatedOn. Only the listed fields are copied into each new view
            // object, so other view columns serialize with their default values.
            var data = dbc.Fin_IncomeSessionViews.Where(c => c.Active == true).OrderByDescending(c => c.CreatedOn).Select(c => new Fin_IncomeSessionView()
            {
                IncomeSessionID = c.IncomeSessionID,
                SessionTitle = c.SessionTitle,
                IncomeCode = c.IncomeCode,
                Description = c.Description,
                AccountCode = c.AccountCode,
                Seq = c.Seq,
                SearchWord = c.SearchWord,
                CreatedByCode = c.CreatedByCode
            }).ToList();

            var js = new JavaScriptSerializer();
            string resultJson = js.Serialize(data);
            return resultJson;
        }
        public static string GetAllIncomeSessionJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // Uses the same projection as the data JSON method but sorts by SessionTitle
            // descending instead of by creation time.
            var data = dbc.Fin_IncomeSessionViews.Where(c => c.Active == true).OrderByDescending(c => c.SessionTitle).Select(c => new Fin_IncomeSessionView()
            {
                IncomeSessionID = c.IncomeSessionID,
                SessionTitle = c.SessionTitle,
                IncomeCode = c.IncomeCode,
                Description = c.Description,
                AccountCode = c.AccountCode,
                Seq = c.Seq,
                SearchWord = c.SearchWord,
                CreatedByCode = c.CreatedByCode
            }).ToList();

            var js = new JavaScriptSerializer();
            string resultJson = js.Serialize(data);
            return resultJson;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // Contains becomes a SQL LIKE match, so the text can appear anywhere in any of the
            // five columns.
            var rec = (from d in dbc.Fin_IncomeSessionViews
                       where (d.SessionTitle.Contains(search_text) || d.IncomeCode.Contains(search_text) || d.AccountCode.Contains(search_text)
                       || d.Description.Contains(search_text) || d.SearchWord.Contains(search_text)) && d.Active == true
                       select d.IncomeSessionID).ToList();

            // Exactly one match returns "1~" plus its ID. Zero or several return "0~" with the
            // count formatted N0. Example: with comma grouping, 1234 matches gives "0~Found 1,234
            // record(s).".
            if (rec.Count == 1)
            {
                string result = "1~" + rec[0];
                return result;
            }
            else
            {
                string result = String.Format("0~Found {0} record(s).", rec.Count.ToString("N0"));
                return result;
            }
        }

        public static string SearchAllSessionDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_FinanceDataContext dbc = new LINQ_FinanceDataContext();
            // An empty searchText returns all active rows. Otherwise the text is matched against
            // IncomeCode, SessionTitle or AccountCode. ToList runs before OrderByDescending, so
            // the IncomeCode sort happens in memory.
            var data = dbc.Fin_IncomeSessionViews.Where(c => c.Active == true && (searchText == "" ||
                            (searchText != "" && (c.IncomeCode.Contains(searchText) || c.SessionTitle.Contains(searchText) || c.AccountCode.Contains(searchText))))).ToList().OrderByDescending(c => c.IncomeCode);

            // Because the objects are dynamic, each assignment to a JObject creates a JSON
            // property with that name.
            dynamic aJArray = new Newtonsoft.Json.Linq.JArray();
            dynamic itemObj;

            foreach (var item in data)
            {
                itemObj = new Newtonsoft.Json.Linq.JObject();
                itemObj.IncomeSessionID = item.IncomeSessionID;
                itemObj.SessionTitle = item.SessionTitle;
                itemObj.IncomeCode = item.IncomeCode;
                itemObj.Description = item.Description;
                itemObj.AccountCode = item.AccountCode;
                itemObj.Seq = item.Seq;
                itemObj.SearchWord = item.SearchWord;
                itemObj.CreatedByCode = item.CreatedByCode;

                aJArray.Add(itemObj);
            }

            // JArray.ToString writes indented JSON by default.
            string resultJson = aJArray.ToString();
            return resultJson;

        }
    }
}
