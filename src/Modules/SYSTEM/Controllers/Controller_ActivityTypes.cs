/*
 * Static methods for reading, creating, updating, soft-deleting, listing and searching activity
 * type records. Every method checks program access for the "SYSTEM" code with an action verb
 * ("read", "create", "update" or "delete") and opens its own data context. The read methods throw
 * "No Access." to the caller, while the write methods catch all exceptions and return
 * "Error~message" strings. A successful write returns a string starting with "Success~".
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_ActivityTypes
    {
        private static string AccessProgramCode = "SYSTEM";

        /// <summary>
        /// Returns null when no active record has the given ID, so an inactive record looks the
        /// same as a missing one.
        /// </summary>
        public static TIC_ActivityTypeView GetActivityType(string activityType_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_SYSTEMDataContext _db = new LINQ_SYSTEMDataContext();
            TIC_ActivityTypeView _ret = _db.TIC_ActivityTypeViews
                .Where(c => c.ActivityTypeID == activityType_id && c.Active == true).FirstOrDefault();
            return _ret;
        }

        /// <summary>
        /// The record is soft-deleted by setting Active to false. Because the access check is
        /// inside the try, a denied caller gets "Error~No Access." rather than an exception. A
        /// record that is already inactive is not found, so deleting it twice returns "Error~We
        /// can't find".
        /// </summary>
        public static string DeleteActivityType(string activityType_id, string user_id, string RequestID)
        {
            LINQ_SYSTEMDataContext _db = new LINQ_SYSTEMDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) throw new Exception("No Access.");
                TIC_ActivityType _upditem = new TIC_ActivityType();
                _upditem = _db.TIC_ActivityTypes.Where(c => c.ActivityTypeID == activityType_id && c.Active == true).FirstOrDefault();
                if (_upditem == null) { return "Error~We can't find"; }
                _upditem.Active = false;
                _upditem.ModifiedOn = DateTime.Now;
                _upditem.ModifiedBy = user_id;
                _upditem.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes LINQ to SQL attempt every pending update before
                // reporting conflicts. A conflict exception then lands in the catch and comes back
                // as an "Error~" string.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string SaveActivityType(string activityType_id, string user_id,
                                                     string activityTypeLabel, string activityTypeCode, string remark,
                                               string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext _db = new LINQ_SYSTEMDataContext();
                TIC_ActivityType _upditem = new TIC_ActivityType();
                // Only an empty string selects the create path, where a new GUID becomes the ID
                // and is copied back into activityType_id for the log call and the return value.
                if (activityType_id == "")
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) throw new Exception("No Access.");
                    _upditem = new TIC_ActivityType
                    {
                        Active = true,
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        ActivityTypeID = Guid.NewGuid().ToString(),
                    };
                    activityType_id = _upditem.ActivityTypeID;
                    _db.TIC_ActivityTypes.InsertOnSubmit(_upditem);
                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) throw new Exception("No Access.");
                    // Unlike the delete and read lookups, this one does not filter on Active, so a
                    // soft-deleted record can still be edited.
                    _upditem = _db.TIC_ActivityTypes.Where(c => c.ActivityTypeID == activityType_id).FirstOrDefault();
                    if (_upditem == null) { throw new Exception("System cannot find the record."); }
                }
                // Null or empty input is stored as "". Any literal "%27" (a URL-encoded
                // apostrophe) is removed, so "O%27Brien" is saved as "OBrien".
                _upditem.ActivityTypeLabel = string.IsNullOrEmpty(activityTypeLabel) ? "" : activityTypeLabel.Replace("%27", "");
                _upditem.ActivityTypeCode = string.IsNullOrEmpty(activityTypeCode) ? "" : activityTypeCode.Replace("%27", "");
                _upditem.Remark = string.IsNullOrEmpty(remark) ? "" : remark.Replace("%27", "");
                _upditem.ModifiedBy = user_id;
                _upditem.ModifiedOn = DateTime.Now;
                _upditem.LastAction = Guid.NewGuid().ToString();
                {
                    // ---- WriteUpdateLog ----
                    ChangeSet changeSet = _db.GetChangeSet();
                    TIC_ActivityType _bef_edit = changeSet.Updates.OfType<TIC_ActivityType>().FirstOrDefault();
                    if (_bef_edit != null)
                    {
                        BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(_db.TIC_ActivityTypes.GetModifiedMembers(_bef_edit).ToList(), activityType_id, user_id);
                    }
                    // ---- WriteUpdateLog ----
                }
                _db.SubmitChanges();
                // A caller can split this on '~' to get the record's ID and code, for example
                // "Success~<guid>~ABC".
                return "Success~" + _upditem.ActivityTypeID + "~" + _upditem.ActivityTypeCode;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        public static string GetAllActivityTypeJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_SYSTEMDataContext _db = new LINQ_SYSTEMDataContext();
            // Only active rows are returned, ordered by ActivityTypeCode, and only four columns
            // are projected.
            var _groupby = _db.TIC_ActivityTypeViews
                .Where(c => c.Active == true).OrderBy(c => c.ActivityTypeCode)
                .Select(c => new TIC_ActivityTypeView
                {
                    ActivityTypeID = c.ActivityTypeID,
                    ActivityTypeLabel = c.ActivityTypeLabel,
                    ActivityTypeCode = c.ActivityTypeCode,
                    Remark = c.Remark,
                }).ToList();
            // Each row is copied into a JObject, so the result is a JSON array of objects with the
            // same four property names. No matches yields "[]".
            dynamic _row = new JArray();
            dynamic _jobj;
            foreach (TIC_ActivityTypeView _loop in _groupby)
            {
                _jobj = new JObject();
                _jobj.ActivityTypeID = _loop.ActivityTypeID;
                _jobj.ActivityTypeLabel = _loop.ActivityTypeLabel;
                _jobj.ActivityTypeCode = _loop.ActivityTypeCode;
                _jobj.Remark = _loop.Remark;
                _row.Add(_jobj);
            }
            String _conv = _row.ToString();
            return _conv;
        }

        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("No Access.");
            LINQ_SYSTEMDataContext _db = new LINQ_SYSTEMDataContext();
            // Contains is matched against both the label and the code, so a text found in either
            // field counts, and each record is counted once.
            var _items = _db.TIC_ActivityTypes
                .Where(c => (c.ActivityTypeLabel.Contains(search_text)
                          || c.ActivityTypeCode.Contains(search_text)) && c.Active == true)
                .Select(c => c.ActivityTypeID).ToList();
            // Only an exact single match returns its ID, as "1~<id>". Zero or several matches
            // return "0~" with a message, so the caller opens a record directly only when the
            // search is unambiguous.
            if (_items.Count == 1)
            {
                return "1~" + _items[0];
            }
            // "N0" formats the count with group separators and no decimals, so 1500 becomes
            // "1,500" under an English culture.
            return string.Format("0~Found {0} record(s).", _items.Count.ToString("N0"));
        }

    }
}
