/*
 * Reads, saves, soft-deletes and searches knowledge-base records through a LINQ to SQL data
 * context, checking the caller's rights for the "SYSTEM" program before each operation. Reads go
 * through the TIC_KnowledgeBaseView view, while writes load and change TIC_KnowledgeBase rows.
 * Each method creates its own data context, so no state is shared between calls. Write methods
 * report their outcome as a tilde-separated string such as "Success~id" or "Error~message" instead
 * of throwing. Read and search methods throw when access is refused.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web;
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_KnowledgeBase
    {
        /// <summary>
        /// Program code passed to every access check in this class together with the caller's
        /// RequestID and the needed right ("read", "create", "update" or "delete").
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";

        public static List<TIC_KnowledgeBaseView> GetAllKnowledgeBase(string RequestID)
        {
            if(!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext bq = new LINQ_SYSTEMDataContext();
            // Only active rows are listed, oldest first by creation time.
            return bq.TIC_KnowledgeBaseViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }

        public static TIC_KnowledgeBaseView GetKnowledgeBase(string request_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext dbCNT = new LINQ_SYSTEMDataContext();
            // Returns null when no active record has this ID, including records that were
            // soft-deleted.
            var result = dbCNT.TIC_KnowledgeBaseViews.Where(c => c.KnowledgeID == request_id && c.Active == true).FirstOrDefault();
            return result;
        }

        public static string DeleteKnowledgeBase(string knowledge_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext dbCNT = new LINQ_SYSTEMDataContext();
            TIC_KnowledgeBase pd;

            string xReturn;
            try
            {
                // The check sits inside the try block, so a refused delete comes back as "Error~No
                // Access." rather than an exception.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }

                pd = new TIC_KnowledgeBase();
                pd = dbCNT.TIC_KnowledgeBases.Where(c => c.KnowledgeID == knowledge_id && c.Active == true).FirstOrDefault();
                if (pd == null)
                {
                    xReturn = "Error~We can't find";
                }
                else
                {
                    // Deletion is soft: the row stays, is marked inactive and gets fresh audit
                    // fields, so the read and search methods, which filter on Active, stop
                    // returning it.
                    pd.Active = false;
                    pd.ModifiedOn = DateTime.Now;
                    pd.ModifiedBy = user_id;
                    pd.LastAction = Guid.NewGuid().ToString();
                    // With ContinueOnConflict every pending update is tried, and any conflict
                    // still raises an exception afterwards, which the catch turns into an "Error~"
                    // string.
                    dbCNT.SubmitChanges(ConflictMode.ContinueOnConflict);
                    xReturn = "Success~";
                }
            }
            catch (Exception ex)
            {
                xReturn = "Error~" + ex.Message;
            }

            return xReturn;
        }

        public static string SaveKnowledgeBase(string knowledge_id, string user_id, string knowledge_no, string knowledge_group_id, string title, string status_id, string information, string prepared_by_id, string perpared_on, string remark, string approved_by_id, string approved_on, string search_keyword, string RequestID)
        {
            LINQ_SYSTEMDataContext dbCNT;
            TIC_KnowledgeBase pd;
            string xReturn;
            try
            {
                dbCNT = new LINQ_SYSTEMDataContext();
                pd = new TIC_KnowledgeBase();
                // An empty or null ID means a new record and needs the "create" right; any other
                // value edits an existing one and needs "update".
                if ((knowledge_id == "") || (knowledge_id == null))
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }

                    pd = new TIC_KnowledgeBase()
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        KnowledgeID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    dbCNT.TIC_KnowledgeBases.InsertOnSubmit(pd);
                    // The ID generated for the new row replaces the empty argument, so
                    // knowledge_id names this record from here on.
                    knowledge_id = pd.KnowledgeID;
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { throw new Exception("No Access."); }

                    // This lookup does not filter on Active, so a soft-deleted record can still be
                    // edited by its ID.
                    pd = dbCNT.TIC_KnowledgeBases.Where(c => c.KnowledgeID == knowledge_id).FirstOrDefault();
                    if (pd == null)
                    {
                        throw new Exception("System cannot find the record");
                    }
                }

                // Modified fields and a new LastAction GUID are set on both paths, so every save
                // stamps the record again.
                pd.ModifiedBy = user_id;
                pd.ModifiedOn = DateTime.Now;
                pd.LastAction = Guid.NewGuid().ToString();

                pd.KnowledgeNo = knowledge_no;
                pd.KnowledgeGroupID = knowledge_group_id;
                pd.Title = title;
                pd.Status = status_id;
                pd.Information = information;
                pd.PreparedBy = prepared_by_id;
                pd.Remark = remark;
                pd.ApprovedBy = approved_by_id;
                pd.SearchKeywords = search_keyword;

                DateTime xPreparedOn = DateTime.Today;
                // The format takes a four-digit year with one- or two-digit month and day,
                // separated by slashes.
                DateTime.TryParseExact(perpared_on, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out xPreparedOn);
                if (xPreparedOn == DateTime.Today) { xPreparedOn = Convert.ToDateTime(xPreparedOn); }
                pd.PreparedOn = xPreparedOn;

                DateTime xApprovedOn = DateTime.Today;
                DateTime.TryParseExact(approved_on, "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out xApprovedOn);
                if (xApprovedOn == DateTime.Today) { xApprovedOn = Convert.ToDateTime(xApprovedOn); }
                pd.ApprovedOn = xApprovedOn;

                // A new record sits in the change set's inserts, not its updates, so the update
                // log is written only when an existing record was edited.
                TIC_KnowledgeBase xUpdated = dbCNT.GetChangeSet().Updates.OfType<TIC_KnowledgeBase>().FirstOrDefault();
                if (xUpdated != null)
                {
                    // The modified members are read before SubmitChanges because submitting clears
                    // the tracked changes.
                    if(!Controller_SystemLog.WirteUpdateLog(dbCNT.TIC_KnowledgeBases.GetModifiedMembers(xUpdated).ToList(), knowledge_id, user_id))
                    {
                    }
                }
                dbCNT.SubmitChanges();
                // On success the record's ID is returned after the tilde, which is the new GUID
                // when a record was created.
                xReturn = "Success~" + pd.KnowledgeID;
            }
            catch (Exception e1)
            {
                xReturn = "Error~" + e1.Message;
            }

            return xReturn;
        }

        public static string GetAllKnowledgeBaseJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }

            LINQ_SYSTEMDataContext bq = new LINQ_SYSTEMDataContext();
            // Unlike GetAllKnowledgeBase, this list is ordered by knowledge number.
            var results = bq.TIC_KnowledgeBaseViews.Where(c => c.Active == true).OrderBy(c => c.KnowledgeNo).ToList();
            dynamic mainArr = new JArray();
            foreach (TIC_KnowledgeBaseView result in results)
            {
                dynamic mainObj = new JObject();

                // The record's ID goes out under the RequestID key; the other keys repeat the
                // view's column names.
                mainObj.RequestID = result.KnowledgeID;
                mainObj.PreparedByName = result.PreparedByName;
                mainObj.ApprovedByName = result.ApprovedByName;
                mainObj.GroupName = result.GroupName;
                mainObj.KnowledgeNo = result.KnowledgeNo;
                mainObj.KnowledgeGroupID = result.KnowledgeGroupID;
                mainObj.Title = result.Title;
                mainObj.Status = result.Status;
                mainObj.Information = result.Information;
                mainObj.PreparedBy = result.PreparedBy;
                mainObj.PreparedOn = result.PreparedOn;
                mainObj.Remark = result.Remark;
                mainObj.ApprovedBy = result.ApprovedBy;
                mainObj.ApprovedOn = result.ApprovedOn;
                mainObj.SearchKeywords = result.SearchKeywords;

                mainArr.Add(mainObj);
            }
            return mainArr.ToString();
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");

            LINQ_SYSTEMDataContext dbCNT = new LINQ_SYSTEMDataContext();
            // Contains becomes a SQL LIKE match on number, title or status, and only active
            // records are counted.
            List<string> pcList = (from c in dbCNT.TIC_KnowledgeBases
                                   where (c.KnowledgeNo.Contains(search_text) || c.Title.Contains(search_text) || c.Status.Contains(search_text)) && c.Active == true
                                   select c.KnowledgeID).ToList();

            // Only a single match gives "1~" with its ID; no match and several matches both give
            // "0~" with a count, for example "0~Found 3 record(s).", where N0 adds the current
            // culture's thousands separators.
            if (pcList.Count == 1)
            {
                return "1~" + pcList[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", pcList.Count.ToString("N0"));
            }
        }
    }
}
