/*
 * Running-number rows are managed here: the next code is issued, rows are read, soft-deleted,
 * saved, listed as JSON and searched. Each method opens its own LINQ_SYSTEMDataContext, so no
 * state is shared between calls. Every method except GetNewRunningCode first asks
 * Controller_User_Access whether the request may perform the action under this class's program
 * code. Deletion only clears Active, and most queries filter on Active. Results mostly come back
 * as strings tagged "Success~" or "Error~", but permission failures use "Error : " with no tilde.
 */
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BRARETRO.Controllers
{
    public class Controller_RunningNo
    {
        /// <summary>
        /// Program code passed to each access check in this class.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";
        // The next number of a running code: prefix, sequence word and the sequence padded to its length.
        // A code used for the first time starts its own row at 1, with the code as its prefix (FIN_PO-1).
        public static string GetNewRunningCode(string run_code, string user_id)
        {
            LINQ_SYSTEMDataContext Sys_db = new LINQ_SYSTEMDataContext();
            // Only an active row counts, so once a code's row is soft-deleted, the next call
            // creates a fresh row that restarts at 1.
            SysRunningNo rl = Sys_db.SysRunningNos.Where(c => c.RunningNoCode == run_code && c.Active == true).FirstOrDefault();
            if (rl == null)
            {
                // RunningSequence is left null here, and the next line turns null into 1; a length
                // of 0 means no zero padding.
                rl = new SysRunningNo()
                {
                    RunningNoID = Guid.NewGuid().ToString(),
                    RunningNoCode = run_code,
                    RunningPrefix = run_code + "-",
                    RunningSequenceWord = "",
                    RunningSequneceLength = 0,
                    Active = true,
                    CreatedBy = user_id,
                    CreatedOn = DateTime.Now
                };
                Sys_db.SysRunningNos.InsertOnSubmit(rl);
            }
            // The increment is saved before the code is built, so the returned number is the
            // stored one. For example, with prefix "PO-", word "A", sequence 41 and length 5, the
            // sequence becomes 42 and the method returns "PO-A00042". A length shorter than the
            // digits leaves them unpadded (length 2, sequence 123 gives "123").
            rl.RunningSequence = (rl.RunningSequence ?? 0) + 1;
            rl.ModifiedBy = user_id;
            rl.ModifiedOn = DateTime.Now;
            // Each write in this class stores a fresh GUID in LastAction.
            rl.LastAction = Guid.NewGuid().ToString();
            // There is no try block here, so a failed submit throws to the caller instead of
            // returning an "Error~" string.
            Sys_db.SubmitChanges();
            return rl.RunningPrefix + rl.RunningSequenceWord + rl.RunningSequence.Value.ToString().PadLeft(rl.RunningSequneceLength ?? 0, '0');
        }
        /// <summary>
        /// Returns null when the ID is unknown or inactive; a denied permission throws rather than
        /// returning text.
        /// </summary>
        public static SysRunningView getRunningNo(string run_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this record.");
            LINQ_SYSTEMDataContext Sys_db = new LINQ_SYSTEMDataContext();
            return Sys_db.SysRunningViews.Where(c => c.RunningNoID == run_id && c.Active == true).FirstOrDefault();
        }
        public static string Delete_RunNo(string run_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext Sys_db = new LINQ_SYSTEMDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";
                SysRunningNo rl = new SysRunningNo();
                rl = Sys_db.SysRunningNos.Where(c => c.RunningNoID == run_id && c.Active == true).FirstOrDefault();
                // An unknown ID and an already deleted row both give this error.
                if (rl == null)
                    return "Error~We can't find";
                rl.Active = false;
                rl.ModifiedOn = DateTime.Now;
                rl.ModifiedBy = user_id;
                rl.LastAction = Guid.NewGuid().ToString();
                // Any conflict still throws and is caught below, so it comes back as "Error~" plus
                // the message.
                Sys_db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception s)
            {
                return "Error~" + s.Message;
            }
        }
        /// <summary>
        /// An empty or null run_id creates a row; any other value updates that row. Every editable
        /// field is then overwritten from the given strings, and success returns "Success~" plus
        /// the row ID.
        /// </summary>
        public static string Save_RunNo(string run_id, string user_id, string run_code, string seq, string seq_length, string prefix, string seq_word, string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext Sys_db = new LINQ_SYSTEMDataContext();
                SysRunningNo rl = new SysRunningNo();
                if (run_id == "" || run_id == null)
                {
                    rl = Sys_db.SysRunningNos.Where(c => c.RunningNoID == run_id && c.Active == true).FirstOrDefault();
                    if (rl == null)
                    {
                        // The create permission is checked only on the insert path, after no
                        // matching row is found.
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            return "Error : You don't have permission to create this record.";
                        rl = new SysRunningNo()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            RunningNoID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        Sys_db.SysRunningNos.InsertOnSubmit(rl);
                        run_id = rl.RunningNoID;
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";
                    // This lookup does not filter on Active, so a soft-deleted row can still be
                    // edited; Active itself is not changed.
                    rl = Sys_db.SysRunningNos.Where(c => c.RunningNoID == run_id).FirstOrDefault();
                    if (rl == null)
                        throw new Exception("System cannot find the record");
                }
                rl.ModifiedBy = user_id;
                rl.ModifiedOn = DateTime.Now;
                rl.LastAction = Guid.NewGuid().ToString();
                // Removes the literal text %27 (a percent-encoded apostrophe). Null or empty input
                // is stored as an empty string.
                rl.RunningNoCode = string.IsNullOrEmpty(run_code) ? "" : run_code.Replace("%27", "");
                rl.RunningPrefix = string.IsNullOrEmpty(prefix) ? "" : prefix.Replace("%27", "");
                rl.RunningSequenceWord = string.IsNullOrEmpty(seq_word) ? "" : seq_word.Replace("%27", "");
                // The token "underfied" is treated like empty and gives 0. Other non-numeric text
                // makes Convert.ToInt32 throw, which is returned as "Error~". Because
                // GetNewRunningCode adds 1 before issuing, saving 0 makes the next issued number
                // 1.
                if (seq == null || seq == "" || seq == "underfied")
                    rl.RunningSequence = 0;
                else
                    rl.RunningSequence = Convert.ToInt32(seq);
                if (seq_length == null || seq_length == "" || seq_length == "underfied")
                    rl.RunningSequneceLength = 0;
                else
                    rl.RunningSequneceLength = Convert.ToInt32(seq_length);
                // A newly inserted row is not listed under Updates, so change logging happens only
                // when an existing row's fields actually changed.
                var ChangeList = Sys_db.GetChangeSet().Updates.OfType<SysRunningNo>().FirstOrDefault();
                if (ChangeList != null)
                {
                    // Track Changes Field
                    var Changelog = Sys_db.SysRunningNos.GetModifiedMembers(ChangeList);
                    var lstChanges = Changelog.ToList();
                    // The field-level change log is written before SubmitChanges.
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(lstChanges, run_id, user_id))
                    { }
                }
                Sys_db.SubmitChanges();
                return "Success~" + rl.RunningNoID;
            }
            catch (Exception d)
            {
                return "Error~" + d.Message;
            }
        }
        /// <summary>
        /// Returns a JSON array with one object per active row, sorted by code. A denied permission
        /// returns plain text, not JSON.
        /// </summary>
        public static string GetAllSysRunningNoJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";
            LINQ_SYSTEMDataContext Sys_db = new LINQ_SYSTEMDataContext();
            List<SysRunningView> vs = Sys_db.SysRunningViews.Where(c => c.Active == true).OrderBy(c => c.RunningNoCode).Select(c => new SysRunningView()
            {
                RunningNoID = c.RunningNoID,
                RunningNoCode = c.RunningNoCode,
                RunningSequence = c.RunningSequence,
                RunningSequneceLength = c.RunningSequneceLength,
                RunningPrefix = c.RunningPrefix,
                RunningSequenceWord = c.RunningSequenceWord,
            }).ToList();
            dynamic osj = new JArray();
            foreach (SysRunningView item in vs)
            {
                // Assigning through dynamic adds a property of that name to the JObject.
                dynamic osj_p = new JObject();
                osj_p.RunningNoID = item.RunningNoID;
                osj_p.RunningNoCode = item.RunningNoCode;
                osj_p.RunningSequence = item.RunningSequence;
                osj_p.RunningSequneceLength = item.RunningSequneceLength;
                osj_p.RunningPrefix = item.RunningPrefix;
                osj_p.RunningSequenceWord = item.RunningSequenceWord;
                osj.Add(osj_p);
            }
            return osj.ToString();
        }
        /// <summary>
        /// Succeeds only on a unique hit: exactly one match returns "1~" plus its ID. Zero or
        /// several matches return "0~" with a count formatted with the current culture's group
        /// separators (for example 1234 becomes "1,234").
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";
            LINQ_SYSTEMDataContext OT_db = new LINQ_SYSTEMDataContext();
            // A match on either the code or the prefix counts; inactive rows are excluded.
            List<string> rl_list = OT_db.SysRunningNos.Where(c => (c.RunningNoCode.Contains(search_text) || c.RunningPrefix.Contains(search_text)) && c.Active == true).Select(c => c.RunningNoID).ToList();
            if (rl_list.Count == 1)
            {
                return "1~" + rl_list[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", rl_list.Count.ToString("N0"));
            }
        }
    }
}
