/*
 * Reads, lists, searches, saves and soft-deletes position records through a LINQ to SQL data
 * context. Results come back as strings split by "~" or as a JSON array. The public methods check
 * program access against the "SYSTEM" code, using the action that fits the operation (read,
 * create, update or delete). The read methods throw "No Access." when the check fails, while save
 * and delete catch exceptions and return "Error~" followed by the message. Each call opens its own
 * data context, so calls share no state beyond the static access code.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.Linq;
using Newtonsoft.Json;
namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysPosition
    {
        /// <summary>
        /// Program code passed to every access check in this class.
        /// </summary>
        private static string AccessProgramCode = "SYSTEM";
        public static BRARETRO.Modules.SYSTEM.LINQS.SysUserPositionView GetPosition(string position_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext my_con = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            // Returns null when no active position has this ID, so callers must handle a missing
            // record.
            return my_con.SysUserPositionViews.Where(c => c.PositionID == position_id && c.Active == true).FirstOrDefault();
        }

        public static string DeletePosition(string position_id, string user_id, string RequestID)
        {
            BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext my_con = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "delete"))
                    throw new Exception("No Access.");
                BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition UPosition = new BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition();
                // Only active rows match, so deleting the same position a second time returns the
                // "can't find" error.
                UPosition = my_con.SysUserPositions.Where(c => c.PositionID == position_id && c.Active == true).FirstOrDefault();
                if (UPosition == null)
                    return "Error~We can't find";
                // Soft delete: the row stays in the table but drops out of every lookup here that
                // filters on Active.
                UPosition.Active = false;
                UPosition.ModifiedOn = DateTime.Now;
                UPosition.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every change, including deletes.
                UPosition.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL tries all pending updates and raises any
                // conflicts afterwards; that exception is caught below and returned as "Error~"
                // text.
                my_con.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception sss)
            {
                return "Error~" + sss.Message;
            }
        }

        public static string SavePosition(string position_id, string user_id, string position_name, string position_code, string description, string RequestID)
        {
            try
            {
                BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext my_con = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
                BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition UPosition = new BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition();

                // A null or empty ID means create; any other value means update an existing row.
                if (position_id == "" || position_id == null)
                {
                    // If an active row matches the empty or null ID, that row is reused and
                    // updated instead of a new one being inserted.
                    UPosition = my_con.SysUserPositions.Where(c => c.PositionID == position_id && c.Active == true).FirstOrDefault();
                    if (UPosition == null)
                    {
                        //Create New
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "create"))
                            throw new Exception("No Access.");
                        UPosition = new BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition { CreatedBy = user_id, CreatedOn = DateTime.Now, Active = true, PositionID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        my_con.SysUserPositions.InsertOnSubmit(UPosition);
                        // Switching position_id to the new GUID makes the log call and the return
                        // value refer to the inserted row.
                        position_id = UPosition.PositionID;
                    }
                }
                else
                {

                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "update"))
                        throw new Exception("No Access.");
                    // The update path does not filter on Active, so an inactive position can still
                    // be edited.
                    UPosition = my_con.SysUserPositions.Where(c => c.PositionID == position_id).FirstOrDefault();
                    if (UPosition == null)
                        throw new Exception("System cannot find the record");
                }
                UPosition.ModifiedBy = user_id;
                UPosition.ModifiedOn = DateTime.Now;
                UPosition.LastAction = Guid.NewGuid().ToString();
                UPosition.PositionName = position_name;
                UPosition.PositionCode = position_code;
                UPosition.Description = description;
                // A newly inserted row is listed under Inserts, not Updates, so on create this is
                // null and no update log is written.
                var _displayFields = my_con.GetChangeSet().Updates.OfType<BRARETRO.Modules.SYSTEM.LINQS.SysUserPosition>().FirstOrDefault();
                if (_displayFields != null) //Maybe there was no update save happens for record added
                    if (BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(my_con.SysUserPositions.GetModifiedMembers(_displayFields).ToList(), position_id, user_id) == false)
                    {
                    }
                // The fields are set before the change set is read, so the logged modified members
                // include the new name, code and description.
                my_con.SubmitChanges();
                // On create, the returned ID is the freshly generated GUID.
                return "Success~" + UPosition.PositionID;
            }
            catch (Exception sss)
            {
                return "Error~" + sss.Message;
            }
        }

        public static string GetAllPositionJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext my_con = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            // Projects only four columns of active positions, sorted by name.
            var my_sales = my_con.SysUserPositionViews.Where(c => c.Active == true).
            OrderBy(c => c.PositionName).Select(c => new Modules.SYSTEM.LINQS.SysUserPositionView { PositionID = c.PositionID, PositionName = c.PositionName, PositionCode = c.PositionCode, Description = c.Description }).ToList();
            dynamic json = new Newtonsoft.Json.Linq.JArray();
            foreach (var my_al in my_sales)
            {
                dynamic ss = new Newtonsoft.Json.Linq.JObject();
                ss.PositionID = my_al.PositionID;
                ss.PositionName = my_al.PositionName;
                ss.PositionCode = my_al.PositionCode;
                ss.Description = my_al.Description;

                json.Add(ss);
            }
            // An empty result serialises as "[]".
            string js = json.ToString();
            return js;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(Controller_SysPosition.AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");
            BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext my_con = new BRARETRO.Modules.SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            // Contains becomes a SQL LIKE match on name or code, so an empty search_text matches
            // every active row whose name or code is not null.
            var my_sales = my_con.SysUserPositions.Where(c => (c.PositionName.Contains(search_text) || c.PositionCode.Contains(search_text)) && c.Active == true).Select(c => c.PositionID).ToList();
            // Exactly one match returns "1~" plus its ID. Zero or several matches return a count
            // message, for example 1250 matches gives "0~Found 1,250 record(s)." under a culture
            // that uses commas as group separators.
            if (my_sales.Count == 1)
            {
                return "1~" + my_sales[0];    //redirect
            }
            else
            {
                return "0~Found " + my_sales.Count.ToString("N0") + " record(s).";
            }
        }
    }
}
