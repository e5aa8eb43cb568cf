/*
 * Manages country master records: it reads active rows from a view, soft-deletes rows, creates or
 * updates rows with a unique name, and returns JSON lists or search summaries. Every public method
 * first asks Controller_User_Access whether the caller may use the "MASTER" program for one
 * action: read, create, update or delete. Each call opens its own LINQ_MasterDataContext, so calls
 * share no tracked state. Write methods report their outcome as a string: "Success~" or "Error~"
 * followed by a detail. A failed permission check instead returns or throws a plain "Error : ..."
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.Controllers
{
    public class Controller_MstItemCountry
    {
        /// <summary>
        /// This is the program code passed to every access check in the class.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        public static List<Mst_CountryView> GetAllCountry(string RequestID)
        {
            // Here a failed check throws, while the JSON and search methods return the error as a
            // string.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            var db = new LINQ_MasterDataContext();
            // Only active rows are returned, oldest creation first.
            var query = from c in db.Mst_CountryViews
                        where c.Active == true
                        orderby c.CreatedOn
                        select c;
            return query.ToList();
        }
        public static Mst_CountryView GetCountry(string country_id, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            var db = new LINQ_MasterDataContext();
            var query = from c in db.Mst_CountryViews
                        where c.CountryID == country_id
                        && c.Active == true
                        select c;
            // Returns null when no row matches. Inactive ids are treated as absent.
            return query.FirstOrDefault();
        }
        public static string DeleteCountry(string country_id, string user_id, string RequestID)
        {
            var db = new LINQ_MasterDataContext();
            try
            {
                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this record.";
                }

                Mst_Country _country = new Mst_Country();
                // Only active rows are searched, so deleting an id that is already inactive
                // returns "Error~We can't find".
                _country = db.Mst_Countries.Where(c => c.CountryID == country_id && c.Active == true).FirstOrDefault();
                if (_country == null)
                {
                    return "Error~We can't find";
                }
                // This is a soft delete. The row stays in the table, but every reader here filters
                // on Active, so the row drops out of all results.
                _country.Active = false;
                _country.ModifiedOn = DateTime.Now;
                _country.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on every write, both here and in SaveCountry.
                _country.LastAction = Guid.NewGuid().ToString();

                // ContinueOnConflict tries every pending update before it reports conflicts. A
                // conflict exception is caught below and returned as "Error~" plus its message.
                db.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;

            }
        }
        public static string SaveCountry(string country_id,
            string user_id,
            string country_title,
            string remark,
            string code,
            string RequestID)
        {
            try
            {
                var db = new LINQ_MasterDataContext();
                Mst_Country _country = new Mst_Country();
                Mst_Country _check = new Mst_Country();
                // A null or empty id means create. Any other value means update an existing row.
                if (country_id == "" || country_id == null)
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                    {
                        return "Error : You don't have permission to create this record.";
                    }

                    _country = new Mst_Country
                    {
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        CountryID = Guid.NewGuid().ToString(),
                        CountryCode = Controller_RunningNo.GetNewRunningCode("ItemCountryCode", user_id),
                        LastAction = Guid.NewGuid().ToString()
                    };
                    db.Mst_Countries.InsertOnSubmit(_country);
                    country_id = _country.CountryID;

                    // On create, any active row that already has the requested name counts as a
                    // clash.
                    _check = db.Mst_Countries.Where(c => c.CountryName == country_title && c.Active == true).FirstOrDefault();
                }
                else
                {
                    if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this record.";
                    }

                    // The update lookup ignores Active, so an inactive row can be edited but stays
                    // inactive.
                    _country = db.Mst_Countries.Where(c => c.CountryID == country_id).FirstOrDefault();
                    if (_country == null)
                        throw new Exception("System cannot find the record");

                    // On update, the row being edited is excluded, so saving a row under its own
                    // name is not a clash.
                    _check = db.Mst_Countries.Where(c => c.CountryName == country_title && c.CountryID != country_id && c.Active == true).FirstOrDefault();
                }
                // Appends a counter until the name is free. Example: "Japan" and "Japan(1)" are
                // both active. The loop finds "Japan" and tries "Japan(1)". That is found too, so
                // it tries "Japan(2)". That is free, so the title becomes "Japan(2)".
                if (_check != null)
                {
                    int cc = 1;
                    var temp1 = country_title;
                    var temp2 = country_title;
                    var ret = true;
                    while (ret)
                    {
                        _check = db.Mst_Countries.Where(c => c.CountryName == temp1 && c.Active == true).FirstOrDefault();
                        if (_check != null)
                        {
                            // The suffix is built from the original title in temp2, so names never
                            // stack up as "Japan(1)(2)".
                            var cust_name = String.Format("{0}({1})", temp2, cc++);
                            temp1 = cust_name;
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    country_title = temp1;
                }

                var culture = new System.Globalization.CultureInfo("en-US");
                _country.ModifiedBy = user_id;
                _country.ModifiedOn = DateTime.Now;
                _country.LastAction = Guid.NewGuid().ToString();
                // The literal text "undefined" is stored as an empty string. This mapping runs
                // after the duplicate check, so the check compares against "undefined" itself.
                _country.Description = remark == "undefined" ? "" : remark;
                _country.CountryName = country_title == "undefined" ? "" : country_title;
                // log
                var changeUpdates = db.GetChangeSet().Updates;
                var update = changeUpdates.OfType<Mst_Country>().FirstOrDefault();
                if (update != null)
                {
                    // GetModifiedMembers lists each changed member with its original and current
                    // value. ModifiedOn and LastAction are always set above, so they always appear
                    // in this list.
                    var fieldUpdates = db.Mst_Countries.GetModifiedMembers(update).ToList();
                    // A false result from the logger does not stop the save.
                    if (!Controller_SystemLog.WirteUpdateLog(fieldUpdates, country_id, user_id))
                    {
                    }
                }
                // end log
                db.SubmitChanges();
                // On create, this returns the newly generated GUID, so callers can learn the id of
                // the new row.
                return "Success~" + _country.CountryID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Builds a JSON array of active countries sorted by name. An empty searchText returns
        /// every active row. Otherwise only names containing the text are returned.
        /// </summary>
        public static string SearchAllCountryDetailJSON(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this page.";

            var db = new LINQ_MasterDataContext();
            List<Mst_CountryView> lst = (from c in db.Mst_CountryViews
                                           where c.Active == true
                                           && (searchText == "" || (searchText != "" && c.CountryName.Contains(searchText)))
                                           orderby c.CountryName
                                           select c).ToList();
            // Typing these as dynamic lets each property assignment below add a JSON property of
            // that name to the row object.
            dynamic data = new JArray();
            foreach (Mst_CountryView _country in lst)
            {
                dynamic row = new JObject();
                // Each array element has exactly five properties: CountryID, CountryName,
                // Description, CountryCode and CreatedByCode.
                row.CountryID = _country.CountryID;
                row.CountryName = _country.CountryName;
                row.Description = _country.Description;
                row.CountryCode = _country.CountryCode;
                row.CreatedByCode = _country.CreatedByCode;
                data.Add(row);
            }
            return data.ToString();
        }
        public static string GetAllCountryJSON(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            var db = new LINQ_MasterDataContext();
            // Only these five members are copied from the view. No ordering is applied, unlike the
            // other list methods.
            List<Mst_CountryView> lstCon = (from c in db.Mst_CountryViews
                                           where c.Active == true
                                           select new Mst_CountryView
                                           {
                                               CountryID = c.CountryID,
                                               CountryName = c.CountryName,
                                               Description = c.Description,
                                               CountryCode = c.CountryCode,
                                               CreatedByCode = c.CreatedByCode
                                           }).ToList();
            // JavaScriptSerializer is used here, while SearchAllCountryDetailJSON builds its JSON
            // with Newtonsoft's JArray.
            string json = new JavaScriptSerializer().Serialize(lstCon);
            return json;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to delete this record.";

            var db = new LINQ_MasterDataContext();

            // An active row matches if its name, description or code contains the text.
            var list = (from cus in db.Mst_CountryViews
                        where (cus.CountryName.Contains(search_text)
                        || cus.Description.Contains(search_text) || cus.CountryCode.Contains(search_text))
                        && cus.Active == true
                        select cus.CountryID).ToList();

            // Exactly one match returns "1~" plus its id, so the caller can go straight to that
            // record. Zero, two or more matches all return "0~".
            if (list.Count == 1)
            {
                return "1~" + list[0];
            }
            else
            {
                // N0 formats the count with group separators and no decimals, for example "0~Found
                // 1,234 record(s)." under an en-US culture.
                return String.Format("0~Found {0} record(s).", list.Count.ToString("N0"));
            }
        }
    }
}
