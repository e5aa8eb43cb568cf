/*
 * Reads, searches, creates, updates and soft-deletes nationality master records through a LINQ to
 * SQL data context. Each method first checks access for the "MASTER" program code, using the
 * request ID and an action of "read", "create", "update" or "delete". The two plain read methods
 * throw when access is denied; the others return a message string instead. Every call opens its
 * own data context, so methods share no state beyond the access code. Deleting only clears the
 * Active flag, and every read filters on Active == true.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using static System.Guid;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_Nationality
    {
        /// <summary>
        /// Program code passed to every access check in this class, so all actions are authorized
        /// against the same program.
        /// </summary>
        private static String AccessProgramCode = "MASTER";

        /// <summary>
        /// Returns active rows from the view, oldest first by CreatedOn. Denied access raises an
        /// exception rather than returning a message, so callers must catch it.
        /// </summary>
        public static List<BRARETRO.Modules.EMR.LINQs.Mst_NationalityView> GetAllNationality(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(Controller_Nationality.AccessProgramCode, RequestID, "read")) throw new Exception("Error : You don't have permission to view this page");

            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();

            return _db.Mst_NationalityViews
                .Where(c => c.Active == true)
                .OrderBy(c => c.CreatedOn).ToList();
        }

        public static Mst_NationalityView GetNationality(String nationality_id, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) throw new Exception("Error : You don't have permission to view this page");

            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();

            // Yields null both for an unknown ID and for a record that has been deactivated.
            var _rtn = _db.Mst_NationalityViews.Where(c => c.NationalityID == nationality_id && c.Active == true).FirstOrDefault();

            return _rtn;
        }

        public static String DeleteNationality(String nationality_id, String user_id, String RequestID)
        {
            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();

            try
            {
                // The access check sits inside the try, so an exception thrown by the check itself
                // comes back as an "Error~" string.
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record.";
                }

                Mst_Nationality _n = new Mst_Nationality();

                _n = _db.Mst_Nationalities.Where(c => c.NationalityID == nationality_id && c.Active == true).FirstOrDefault();
                // An ID that is already inactive matches nothing, so deleting the same record
                // twice returns this error on the second call.
                if (_n == null) return "Error~We can't find";
                _n.Active = false;
                _n.ModifiedOn = DateTime.Now;
                _n.ModifiedBy = user_id;
                // LastAction receives a fresh GUID on every write in this class, both here and in
                // SaveNationality.
                _n.LastAction = NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts every pending update before
                // reporting conflicts. A conflict exception reaches the catch and is returned as
                // "Error~" plus its message.
                _db.SubmitChanges(ConflictMode.ContinueOnConflict);

                return "Success~";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        /// <summary>
        /// A null or empty ID means insert, which needs "create" access; any other ID means update,
        /// which needs "update" access. Results are "Success~" followed by the record ID, or a
        /// string starting with "Error".
        /// </summary>
        public static String SaveNationality(String nationality_id, String user_id, String nation_name, String nation_code, String RequestID)
        {
            try
            {
                LINQ_MasterDataContext _db = new LINQ_MasterDataContext();

                Mst_Nationality _c = new Mst_Nationality();
                Mst_Nationality _last;
                if (nationality_id == "" || nationality_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    _c = new Mst_Nationality
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        NationalityID = NewGuid().ToString(),
                        LastAction = NewGuid().ToString()
                    };

                    _db.Mst_Nationalities.InsertOnSubmit(_c);
                    // The generated GUID replaces the empty ID, so the log call and the returned
                    // value refer to the new record.
                    nationality_id = _c.NationalityID;

                    //check dup name
                    _last = _db.Mst_Nationalities.Where(c => c.NationalityName == nation_name && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // This lookup does not filter on Active, so an inactive record can still be
                    // edited.
                    _c = _db.Mst_Nationalities.Where(c => c.NationalityID == nationality_id).FirstOrDefault();
                    if (_c == null) throw new Exception("System cannot find the record");

                    // Excluding the record's own ID lets a record be saved again under its
                    // unchanged name without counting as a duplicate.
                    _last = _db.Mst_Nationalities.Where(c => c.NationalityName == nation_name && c.NationalityID != nationality_id && c.Active == true).FirstOrDefault();
                }

                // A clash adds a numeric suffix until an unused active name is found. For example,
                // if "Thai" and "Thai(1)" are both active, the loop tries "Thai", then "Thai(1)",
                // then settles on "Thai(2)".
                if (_last != null)
                {
                    Int32 i = 1;
                    String _defCustName = nation_name;
                    String _addDefName = nation_name;
                    Boolean _find = true;

                    while (_find)
                    {
                        _last = _db.Mst_Nationalities.Where(c => c.NationalityName == _defCustName && c.Active == true).FirstOrDefault();
                        if (_last != null)
                        {
                            // The suffix is always added to the original name, never to the
                            // previous candidate, so names go "(1)", "(2)" rather than nesting.
                            String _def = String.Format("{0}({1})", _addDefName, i++);
                            _defCustName = _def;
                            _find = true;
                        }
                        else
                        {
                            _find = false;
                        }
                    }
                    nation_name = _defCustName;
                }

                CultureInfo enUS = new CultureInfo("en-US");

                _c.ModifiedBy = user_id;
                _c.ModifiedOn = DateTime.Now;
                _c.LastAction = NewGuid().ToString();
                _c.NationalityCode = nation_code;
                // The literal text "undefined" is stored as an empty name.
                _c.NationalityName = nation_name == "undefined" ? "" : nation_name;

                // The change set is read before SubmitChanges, while changes are still pending. A
                // new record sits in Inserts, not Updates, so only edits to an existing record
                // reach the system log.
                var entry = _db.GetChangeSet().Updates.OfType<Mst_Nationality>().FirstOrDefault();
                if (entry != null)
                {
                    // The log result is ignored, so the save goes ahead even if writing the log
                    // fails.
                    if (Controller_SystemLog.WirteUpdateLog(_db.Mst_Nationalities.GetModifiedMembers(entry).ToList(), nationality_id, user_id))
                    {
                    }
                }

                _db.SubmitChanges();

                return "Success~" + _c.NationalityID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        /// <summary>
        /// An empty searchText returns every active record; otherwise only names containing the
        /// text match. The result is sorted by name and returned as a JSON array holding ID, name
        /// and CreatedByCode.
        /// </summary>
        public static String SearchAllNationalityDetailJSON(String RequestID, String searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this page.";

            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();
            List<Mst_NationalityView> _getNation = _db.Mst_NationalityViews
               .Where(c => c.Active == true
                    && (searchText == "" || (searchText != "" && (c.NationalityName.Contains(searchText)))
                  )).OrderBy(c => c.NationalityName).ToList();

            dynamic _arr = new JArray();

            foreach (var item in _getNation)
            {
                dynamic _obj = new JObject();
                _obj.NationalityID = item.NationalityID;
                _obj.NationalityName = item.NationalityName;
                _obj.CreatedByCode = item.CreatedByCode;

                _arr.Add(_obj);
            }
            return _arr.ToString();
        }

        /// <summary>
        /// Only four columns are copied into each object. JavaScriptSerializer writes all public
        /// properties, so the other view fields appear with their default values. The rows are not
        /// ordered.
        /// </summary>
        public static String GetAllNationalityJSON(String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to view this record.";

            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();
            var _search = _db.Mst_NationalityViews
                .Where(c => c.Active == true)
                .Select(c => new Mst_NationalityView
                {
                    NationalityID = c.NationalityID,
                    NationalityName = c.NationalityName,
                    NationalityCode = c.NationalityCode,
                    CreatedByCode = c.CreatedByCode
                }
            ).ToList();

            String searchJSON = new JavaScriptSerializer().Serialize(_search);
            return searchJSON;
        }

        /// <summary>
        /// Matches active records whose name or code contains the text. Exactly one match returns
        /// "1~" plus its ID. Zero or several matches return "0~" and a count, so callers can tell a
        /// unique hit from an ambiguous one.
        /// </summary>
        public static String do_single_search(String search_text, String RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) return "Error : You don't have permission to delete this record.";

            LINQ_MasterDataContext _db = new LINQ_MasterDataContext();
            List<String> _searchValue = _db.Mst_NationalityViews.Where(c => (c.NationalityName.Contains(search_text) || c.NationalityCode.Contains(search_text))
            && c.Active == true).Select(c => c.NationalityID).ToList();

            if (_searchValue.Count == 1)
            {
                return "1~" + _searchValue[0];

            }
            else
            {
                // "N0" formats the count with group separators for the current culture, for
                // example 1234 as "1,234" under en-US.
                return String.Format("0~Found {0} record(s).", _searchValue.Count.ToString("N0"));
            }
        }
    }
}
