/*
 * Manages country master records in the Zalmefen data context. Each call is gated by the "MASTER"
 * program's read, create, update or delete right for the calling request. Reads return active rows
 * from the country view, as objects, as a JSON list or as a one-match search result. Writes go to
 * the country table and report "Success~..." or "Error~..." strings instead of throwing. Deletion
 * is soft: the row is kept with Active set to false, and every read and the duplicate check skip
 * such rows. Each method opens its own data context, so no state is shared between calls.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstCountry
    {
        /// <summary>
        /// Program code passed to every access check in this class; only the action word ("read",
        /// "create", "update", "delete") changes per method.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        /// <summary>
        /// Unlike the string-returning methods, a refused read surfaces here as an exception the
        /// caller must catch. Rows are sorted by code ascending.
        /// </summary>
        public static List<Mst_CountryView> GetAllCountry(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("You don't have permission to view this page.");
            }

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            return db.Mst_CountryViews.Where(c => c.Active == true).OrderBy(c=>c.CountryCode).ToList();
        }
        /// <summary>
        /// Returns null both when the id does not exist and when the row was soft-deleted.
        /// </summary>
        public static Mst_CountryView GetCountry(string Country_id, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("You don't have permission to view this page.");
            }

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            return db.Mst_CountryViews.Where(c => c.CountryID == Country_id && c.Active == true).FirstOrDefault();
        }
        /// <summary>
        /// Permission refusals return "Error : ..." while other failures use "Error~...", so a
        /// caller that splits on "~" sees a refusal as one unsplit message.
        /// </summary>
        public static string DeleteCountry(string Country_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            try
            {
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    return "Error : You don't have permission to delete this page.";
                }

                Mst_Country the_record = new Mst_Country();
                the_record = db.Mst_Countries.Where(c => c.CountryID == Country_id && c.Active == true).FirstOrDefault();
                if (the_record == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    // Soft delete: the row stays in the table, and a fresh LastAction GUID marks
                    // that it changed.
                    the_record.Active = false;
                    the_record.ModifiedOn = DateTime.Now;
                    the_record.ModifiedBy = user_id;
                    the_record.LastAction = Guid.NewGuid().ToString();

                    // With ContinueOnConflict, concurrency conflicts are collected and thrown
                    // after all updates are tried; the catch below turns that into "Error~" plus
                    // the message.
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);
                    return "Success~";
                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveCountry(string Country_id, string user_id, string Country_code, string Country_name, string description, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            try
            {
                Mst_Country the_record = new Mst_Country();
                // An empty or null id means insert; any other id means an update of that row.
                if (Country_id == "" || Country_id == null)
                {
                    // Finds an active country already using this code; when Country_id is empty
                    // the id clause is always true, so this is a plain code lookup.
                    the_record = db.Mst_Countries.Where(c => c.CountryCode == Country_code && c.Active == true && (Country_id == "" || (Country_id != "" && c.CountryID != Country_id))).FirstOrDefault();
                    if (the_record == null)
                    {
                        // The create right is checked only after the duplicate lookup, so a
                        // duplicate code is reported before access is tested.
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create"))
                        {
                            return "Error : You don't have permission to create this page.";
                        }

                        the_record = new Mst_Country()
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CountryID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };
                        db.Mst_Countries.InsertOnSubmit(the_record);
                        Country_id = the_record.CountryID;
                    }
                    else
                    {
                        // Returns the duplicate error before any field is set, so nothing is
                        // submitted.
                        if (the_record.CountryCode == Country_code)
                        {
                            return "Error~Duplicate Country Code";
                        }
                    }

                }
                else
                {
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update"))
                    {
                        return "Error : You don't have permission to update this page.";
                    }

                    // This lookup ignores Active, so a soft-deleted country can still be edited by
                    // its id.
                    the_record = db.Mst_Countries.Where(c => c.CountryID == Country_id).FirstOrDefault();
                    if (the_record == null)
                        throw new Exception("System cannot find the record");
                }

                // Both paths reach here: audit fields and editable values are set the same way for
                // new and existing records.
                the_record.ModifiedBy = user_id;
                the_record.ModifiedOn = DateTime.Now;
                the_record.LastAction = Guid.NewGuid().ToString();
                the_record.CountryName = Country_name;
                the_record.CountryCode = Country_code;
                // Blank, null or the literal text "undefined" all store an empty description; for
                // example, "undefined" is saved as "".
                if (description != "" && description != null && description != "undefined")
                {
                    the_record.Description = description;
                }
                else
                    the_record.Description = "";

                // GetChangeSet().Updates lists only modified existing entities, so this is null
                // for an insert and no update log is written. For an edit, GetModifiedMembers
                // yields each changed property with its original and current value.
                var Updated = db.GetChangeSet().Updates.OfType<Mst_Country>().FirstOrDefault();
                if (Updated != null)
                {
                    var ModifiedMembers = db.Mst_Countries.GetModifiedMembers(Updated);
                    var modifiedMemberList = ModifiedMembers.ToList();
                    // The log call's result is ignored and the save proceeds either way; RequestID
                    // is passed as its third argument.
                    if(BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(modifiedMemberList, Country_id, RequestID))
                    {
                        //No Hanle;
                    }
                }
                // One submit covers either the insert or the update; the record's id follows
                // "Success~" in the result.
                db.SubmitChanges();
                return "Success~" + the_record.CountryID;

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }

        }
        /// <summary>
        /// A refusal returns a plain error string rather than JSON, so callers must test for it
        /// before parsing.
        /// </summary>
        public static string GetAllCountryJSON(string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            // Projects only id, name, code and description; other view properties keep their
            // default values and are still serialized. Rows are sorted by code descending, the
            // reverse of GetAllCountry.
            var result = db.Mst_CountryViews.Where(c => c.Active == true).OrderByDescending(c => c.CountryCode).Select(c => new Mst_CountryView()
            {
                CountryID = c.CountryID,
                CountryName = c.CountryName,
                CountryCode = c.CountryCode,
                Description = c.Description,
            }).ToList();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string JSON = serializer.Serialize(result);
            return JSON;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();
            // Contains becomes a SQL LIKE match on code or name, limited to active rows.
            var result = db.Mst_Countries.Where(c => (c.CountryCode.Contains(search_text) || c.CountryName.Contains(search_text)) && c.Active == true).Select(c => c.CountryID).ToList();

            // Exactly one match gives "1~" and its id. Zero or several give "0~" and a count,
            // grouped by N0 in the current culture; for example, 1234 matches gives "0~Found 1,234
            // record(s)."
            if (result.Count == 1)
            {
                return "1~" + result[0];
            }
            else
            {
                return "0~" + string.Format("Found {0} record(s).", result.Count.ToString("N0"));
            }
        }
    }
}
