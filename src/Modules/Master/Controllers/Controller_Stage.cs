/*
 * Lists, loads, exports as JSON, searches, saves and soft-deletes stage master records, each gated
 * by Controller_User_Access under the "MASTER" program code. A stage row holds a code, a name, a
 * decimal sequence and a country ID, and the view used for reads adds CountryName. The read
 * methods throw "No Access." when refused. DeleteStage and SaveStage return "Success~..." or
 * "Error~..." strings instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Master.LINQS;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_Stage
    {
        private static string AccessProgramCode = "MASTER";
        public static List<Mst_StageView> GetAllStage(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            // Sorted by StageCode descending, not by StageSeq.
            return DB.Mst_StageViews.Where(c => c.Active == true).OrderByDescending(c => c.StageCode).ToList();
        }

        public static Mst_StageView GetStage(string stage_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            // Returns null for an unknown ID or a deactivated stage.
            return DB.Mst_StageViews.Where(c => c.StageID == stage_id && c.Active == true).FirstOrDefault();
        }

        /// <summary>
        /// Soft delete that clears Active. An unknown or already inactive ID returns "Error~We
        /// can't find".
        /// </summary>
        public static string DeleteStage(string stage_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            string ret = "";
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");

                Mst_Stage db = new Mst_Stage();
                db = DB.Mst_Stages.Where(c => c.StageID == stage_id && c.Active == true).FirstOrDefault();
                if (db == null) { return "Error~We can't find"; }
                db.Active = false;
                db.ModifiedOn = DateTime.Now;
                db.ModifiedBy = user_id;
                db.LastAction = Guid.NewGuid().ToString();
                DB.SubmitChanges(ConflictMode.ContinueOnConflict);
                ret = "Success~";
            }
            catch (Exception ex)
            {
                ret = "Error~" + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// An empty or null stage_id creates a new stage, and any other value updates that stage.
        /// seq arrives as text and is parsed further down.
        /// </summary>
        public static string SaveStage(string stage_id, string user_id, string stage_code, string stage_name, string seq, string country_id, string RequestID)
        {
            string ret = "";
            try
            {
                LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
                Mst_Stage db = new Mst_Stage();
                if (stage_id == "" || stage_id == null)
                {
                    // An active stage that already uses stage_code blocks the create, but inactive
                    // stages with that code do not.
                    db = DB.Mst_Stages.Where(c => c.StageCode == stage_code && c.Active == true && (stage_id == "" || (stage_id != "" && c.StageID != stage_id))).FirstOrDefault();
                    if (db == null)
                    {
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");

                        db = new Mst_Stage()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            StageID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        DB.Mst_Stages.InsertOnSubmit(db);
                        stage_id = db.StageID;
                    }
                    else
                    {
                        if(db.StageCode == stage_code) { return "Error~Duplicate Stage Code"; }
                    }
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");

                    // Finds the row by ID regardless of Active, so inactive stages can still be
                    // edited.
                    db = DB.Mst_Stages.Where(c => c.StageID == stage_id).FirstOrDefault();
                    if (db == null) throw new Exception("System cannot find the record");
                }

                db.ModifiedBy = user_id;
                db.ModifiedOn = DateTime.Now;
                db.LastAction = Guid.NewGuid().ToString();
                db.StageCode = stage_code;
                db.StageName = stage_name;
                db.CountryID = country_id;
                // A blank or null seq, or the literal text "undefined", stores 0. Any other value
                // goes through Convert.ToDecimal under the current culture, e.g. "2.5" gives 2.5.
                // Non-numeric text throws, and the catch below returns it as "Error~" plus the
                // parse message.
                if (seq == "" || seq == null || seq == "undefined") { db.StageSeq = 0; }
                else db.StageSeq = Convert.ToDecimal(seq);

                // Read before SubmitChanges so the pending changes are still visible. Only an
                // update to an existing stage is logged, keyed by stage_id.
                System.Data.Linq.ChangeSet Change = DB.GetChangeSet();
                Mst_Stage StageUpdate = Change.Updates.OfType<Mst_Stage>().FirstOrDefault();
                if (StageUpdate != null)
                {
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(DB.Mst_Stages.GetModifiedMembers(StageUpdate).ToList(), stage_id, user_id))
                    {
                    }
                }

                DB.SubmitChanges();
                ret = "Success~" + db.StageID;
            }
            catch (Exception ex)
            {
                ret = "Error~" + ex.Message;
            }
            return ret;
        }

        public static string GetAllStageJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            // Copies the ID, code, name, sequence and country columns into new view objects and
            // serializes the list to a JSON array string.
            List<Mst_StageView> Level = DB.Mst_StageViews.Where(c => c.Active == true).OrderByDescending(c => c.StageCode).Select(c => new Mst_StageView()
            {
                StageID = c.StageID,
                StageCode = c.StageCode,
                StageName = c.StageName,
                StageSeq = c.StageSeq,
                CountryID = c.CountryID,
                CountryName = c.CountryName
            }).ToList();
            var json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(Level);
            return json;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQ_MasterDataContext DB = new LINQ_MasterDataContext();
            // Searches the view so CountryName can match too. StageSeq is compared through its
            // text form, so searching "3" also matches a sequence such as 13.
            List<string> _Level = DB.Mst_StageViews.Where(c => (
                c.StageCode.Contains(search_text) || c.StageName.Contains(search_text) || c.StageSeq.ToString().Contains(search_text)
                || c.CountryID.Contains(search_text) || c.CountryName.Contains(search_text)
                ) && c.Active == true).Select(c => c.StageID).ToList();
            // Exactly one match returns "1~" plus the StageID. Zero or several matches both return
            // "0~" with a count.
            if (_Level.Count == 1)
            {
                return "1~" + _Level[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", _Level.Count.ToString("N0"));
            }
        }
    }
}
