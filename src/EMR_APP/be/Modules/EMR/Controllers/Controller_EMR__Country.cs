/*
 * Serves the EMR country list: reads come from the EMR_CountryView view and writes go to the
 * EMR_Country table. Each public method first checks the caller's right on program "EMR" through
 * Controller_User_Access. Deletes are soft, setting Active to false. Saves either insert or
 * update, and refuse a code that another active country already uses. Updates log their changed
 * columns through Controller_SystemLog before submitting. Write results start with "Success~" or
 * "Error~" so callers can split on the tilde, but permission denials come back as "Error : ..."
 * with no tilde, and two read methods throw instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    // The EMR countries (EMR_Country of LINQ_EMRDataContext), as Controller_MstItemCountry keeps the item countries.
    public class Controller_EMR__Country
    {
        /// <summary>
        /// The program code checked for every action in this class.
        /// </summary>
        private static string AccessProgramCode = "EMR";
        /// <summary>
        /// Returns active countries ordered by name. It throws rather than returning error text
        /// when read access is denied.
        /// </summary>
        public static List<EMR_CountryView> GetAllCountry(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            var db = new LINQ_EMRDataContext();
            return db.EMR_CountryViews.Where(c => c.Active == true).OrderBy(c => c.CountryName).ToList();
        }
        /// <summary>
        /// Returns null when the id is unknown or the country is inactive.
        /// </summary>
        public static EMR_CountryView GetCountry(string country_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            var db = new LINQ_EMRDataContext();
            return db.EMR_CountryViews.Where(c => c.CountryID == country_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Soft delete: the row stays in the table, marked inactive, with the modified stamp and a
        /// new LastAction GUID.
        /// </summary>
        public static string DeleteCountry(string country_id, string user_id, string RequestID)
        {
            var db = new LINQ_EMRDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                    return "Error : You don't have permission to delete this record.";

                EMR_Country _country = db.EMR_Countries.Where(c => c.CountryID == country_id && c.Active == true).FirstOrDefault();
                // An already inactive country counts as not found, so deleting it a second time
                // returns this error.
                if (_country == null)
                    return "Error~We can't find";
                _country.Active = false;
                _country.ModifiedOn = DateTime.Now;
                _country.ModifiedBy = user_id;
                _country.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict makes SubmitChanges attempt every update before reporting
                // conflicts. A conflict raises a ChangeConflictException, which the catch turns
                // into an Error~ result.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// A null or empty country_id creates a new country, and any other id updates that one.
        /// Each path needs its own right, and both share the duplicate-code check and the field
        /// assignments below.
        /// </summary>
        public static string SaveCountry(string country_id, string user_id, string country_title, string remark, string code, string RequestID)
        {
            try
            {
                var db = new LINQ_EMRDataContext();
                EMR_Country _country, _check;
                if (country_id == "" || country_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        return "Error : You don't have permission to create this record.";

                    _country = new EMR_Country
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CountryID = Guid.NewGuid().ToString(),
                    };
                    db.EMR_Countries.InsertOnSubmit(_country);
                    // country_id now holds the new key, so the result refers to the inserted row.
                    country_id = _country.CountryID;
                    // For a new row, any active country with the same code is a clash. The pending
                    // insert is not in the database yet, so this query cannot find the new row
                    // itself.
                    _check = db.EMR_Countries.Where(c => c.CountryCode == code && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                        return "Error : You don't have permission to update this record.";

                    // The update lookup has no Active filter, so an inactive country can still be
                    // edited.
                    _country = db.EMR_Countries.Where(c => c.CountryID == country_id).FirstOrDefault();
                    if (_country == null)
                        throw new Exception("System cannot find the record");
                    // Excludes the record itself, so saving a country with its own unchanged code
                    // passes.
                    _check = db.EMR_Countries.Where(c => c.CountryCode == code && c.CountryID != country_id && c.Active == true).FirstOrDefault();
                }
                if (_check != null)
                    return "Error~Country code " + code + " is already used.";

                _country.ModifiedBy = user_id;
                _country.ModifiedOn = DateTime.Now;
                _country.LastAction = Guid.NewGuid().ToString();
                _country.CountryCode = code;
                _country.CountryName = country_title;
                // The literal text "undefined" from the client is stored as an empty description.
                _country.Description = remark == "undefined" ? "" : remark;

                // Only tracked edits appear in Updates, so a new country writes no change log. For
                // an edit, the modified members of the first updated EMR_Country are logged.
                var update = db.GetChangeSet().Updates.OfType<EMR_Country>().FirstOrDefault();
                if (update != null)
                    Controller_SystemLog.WirteUpdateLog(db.EMR_Countries.GetModifiedMembers(update).ToList(), country_id, user_id);
                db.SubmitChanges();
                // The result is "Success~" followed by the id, e.g. the new GUID after an insert.
                return "Success~" + _country.CountryID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SearchAllCountryDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            var db = new LINQ_EMRDataContext();
            // An empty searchText matches every active country. Otherwise the name or the code
            // must contain it.
            var lst = db.EMR_CountryViews.Where(c => c.Active == true && (searchText == "" || c.CountryName.Contains(searchText) || c.CountryCode.Contains(searchText)))
                .OrderBy(c => c.CountryName).ToList();
            return ToJSON(lst);
        }
        public static string GetAllCountryJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            var db = new LINQ_EMRDataContext();
            return ToJSON(db.EMR_CountryViews.Where(c => c.Active == true).OrderBy(c => c.CountryName).ToList());
        }
        // The head office (department SSBHO) sees every country; another user the countries of the stations it works at.
        public static string GetAllCountryJSONByUserAccess(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            var db = new LINQ_EMRDataContext();
            // The user row comes from LINQ_MasterDataContext, not the EMR context. An unknown
            // RequestID throws instead of returning error text.
            var user = new LINQ_MasterDataContext().Sys_Users.Where(c => c.UserID == RequestID).FirstOrDefault();
            if (user == null) throw new Exception("User Not Found");
            // All active countries are loaded first. For users outside SSBHO, the list is narrowed
            // in memory below.
            var lst = db.EMR_CountryViews.Where(c => c.Active == true).OrderBy(c => c.CountryName).ToList();
            if (user.DepartmentID != "SSBHO")
            {
                // The chain runs from the user's active station links to station ids, then from
                // the active stations among them to country ids. Only those countries are kept, so
                // a user with no stations gets "[]".
                var stations = db.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).Select(c => c.StationID).ToList();
                var countries = db.EMR_StationViews.Where(c => c.Active == true && stations.Contains(c.StationID)).Select(c => c.CountryID).ToList();
                lst = lst.Where(c => countries.Contains(c.CountryID)).ToList();
            }
            return ToJSON(lst);
        }
        /// <summary>
        /// Returns "1~id" when exactly one active country matches by name, description or code.
        /// Otherwise it returns "0~Found n record(s).", with n in N0 format, e.g. 1234 shown as
        /// 1,234 under an en-US culture.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            var db = new LINQ_EMRDataContext();
            var list = db.EMR_CountryViews.Where(c => (c.CountryName.Contains(search_text) || c.Description.Contains(search_text) || c.CountryCode.Contains(search_text))
                && c.Active == true).Select(c => c.CountryID).ToList();
            if (list.Count == 1)
                return "1~" + list[0];
            return String.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
        }
        /// <summary>
        /// Builds a JSON array holding five fields per country, set as dynamic JObject members.
        /// Other view columns are not sent.
        /// </summary>
        static string ToJSON(List<EMR_CountryView> lst)
        {
            dynamic data = new JArray();
            foreach (EMR_CountryView _country in lst)
            {
                dynamic row = new JObject();
                row.CountryID = _country.CountryID;
                row.CountryCode = _country.CountryCode;
                row.CountryName = _country.CountryName;
                row.Description = _country.Description;
                row.CreatedByCode = _country.CreatedByCode;
                data.Add(row);
            }
            return data.ToString();
        }
    }
}
