/*
 * Manages township master records with static methods that each open their own data context, read
 * only active rows from Mst_TownshipViews, mark rows inactive instead of deleting them and answer
 * with "Success~" or "Error~" strings. Creating a township rejects a code an active township
 * already holds, while an edit writes its changed columns to Controller_SystemLog before
 * submitting.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web.Script.Serialization;
using BRARETRO.Controllers;


namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstTownship
    {
        public static List<Mst_TownshipView> GetAllTownship( string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var Township = db.Mst_TownshipViews
                .Where(c => c.Active == true)
                .OrderBy(c => c.TownshipCode).ToList();
            return Township;
        }
        /// <summary>
        /// Returns null for an unknown or inactive ID.
        /// </summary>
        public static Mst_TownshipView GetTownship(string Township_id ,  string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var Township = db.Mst_TownshipViews
                .Where(c => c.TownshipID == Township_id && c.Active == true).FirstOrDefault();
            return Township;
        }

        /// <summary>
        /// The row stays in the table with Active false, a fresh LastAction GUID and the modifier
        /// stamped; an unknown or inactive ID returns "Error~We can't find".
        /// </summary>
        public static string DeleteTownship(string Township_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            try
            {
                Mst_Township Township = new Mst_Township();

                Township = db.Mst_Townships.Where(c => c.TownshipID == Township_id && c.Active == true).FirstOrDefault();

                if (Township == null)
                {
                    return "Error~We can't find";
                }
                else
                {
                    Township.Active = false;
                    Township.ModifiedOn = DateTime.Now;
                    Township.ModifiedBy = user_id;
                    Township.LastAction = Guid.NewGuid().ToString();
                    db.SubmitChanges(ConflictMode.ContinueOnConflict);

                    return "Success~";

                }
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// A clashing code is rejected rather than renamed, and only when creating, since the
        /// update branch does no code check. Returns "Success~" plus the township ID.
        /// </summary>
        public static string SaveTownship(string Township_id,string user_id, string Township_code,string Township_name, string Township_name2, string City_id, string note, string RequestID)
        {
            LINQ_ZalmefenDataContext db;
            Mst_Township Township;
            Mst_Township old;
            try
            {
                db = new LINQ_ZalmefenDataContext();
                Township = new Mst_Township();
                if (Township_id == "" || Township_id == null)
                {

                    // For an empty ID the ID clause does not narrow the match, so the query finds
                    // any active township already using the code.
                    Township = db.Mst_Townships.Where(c => c.TownshipCode == Township_code && c.Active == true && (Township_id == "" || (Township_id != "" && c.TownshipID != Township_id))).FirstOrDefault();
                    if (Township == null)
                    {
                        Township = new Mst_Township
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            TownshipID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString()
                        };

                        db.Mst_Townships.InsertOnSubmit(Township);
                        // The generated ID is copied back so later code refers to the new record.
                        Township_id = Township.TownshipID;
                    }
                    else
                    {
                        // This comparison is ordinal C# equality; when it does not hold, the found
                        // row stays in Township and the steps below update it instead of inserting
                        // a new one.
                        if (Township.TownshipCode == Township_code)
                        {
                            return "Error~Duplicate Township Code";
                        }
                    }
                }
                else
                {
                    // Loaded without an Active filter, so an inactive township can be edited; a
                    // missing ID throws and returns "Error~System cannot find the record".
                    Township = db.Mst_Townships.Where(c => c.TownshipID == Township_id).FirstOrDefault();

                    if (Township == null)
                        throw new Exception("System cannot find the record");

                }
                Township.ModifiedBy = user_id;
                Township.ModifiedOn = DateTime.Now;
                Township.LastAction = Guid.NewGuid().ToString();
                // Code, name and CityID are stored exactly as passed; only Name2 and Note are
                // normalised.
                Township.TownshipCode = Township_code;
                Township.TownshipName = Township_name;

                // Empty, null or "undefined" is stored as an empty string, here and for Note
                // below.
                if (Township_name2 != "" && Township_name2 != null && Township_name2 != "undefined")
                {
                    Township.TownshipName2 = Township_name2;
                }
                else Township.TownshipName2 = "";

                Township.CityID = City_id;

                if (note != "" && note != null && note != "undefined")
                {
                    Township.Note = note;
                }
                else Township.Note = "";
                //-------change log----
                old = db.GetChangeSet().Updates.OfType<Mst_Township>().FirstOrDefault();
                // A newly created township is under Inserts, so only edits are logged; the change
                // set must be read before SubmitChanges clears it, and the log result is
                // discarded.
                if (old != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(
                                    db.Mst_Townships.GetModifiedMembers(old).ToList(),
                                    Township_id,
                                    RequestID
                                    ))
                    { }
                }
                db.SubmitChanges();
                return "Success~" + Township.TownshipID;
        }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }

        /// <summary>
        /// Sorted by code descending, unlike GetAllTownship; the projection keeps ID, code, both
        /// names, city ID, city name and note.
        /// </summary>
        public static string GetAllTownshipJSON(string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            var Townships = db.Mst_TownshipViews
                .Where(c => c.Active == true)
                .OrderByDescending(c => c.TownshipCode);
            var list = Townships.Select(c => new Mst_TownshipView { TownshipID = c.TownshipID, TownshipCode = c.TownshipCode, TownshipName = c.TownshipName,TownshipName2 = c.TownshipName2 ,CityID = c.CityID ,CityName = c.CityName , Note = c.Note }).ToList();

            var json = new JavaScriptSerializer().Serialize(list);

            return json;
        }

        /// <summary>
        /// Searches the Mst_Townships table rather than the view, matching code or name by
        /// substring; one hit returns "1~" plus its ID, and three hits give "0~Found 3 record(s).".
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();

            List<string> results = new List<string>();

            results = db.Mst_Townships
                .Where(c => (c.TownshipCode.Contains(search_text) || c.TownshipName.Contains(search_text)) && c.Active == true).Select(c => c.TownshipID).ToList();


            if (results.Count == 1)
            {
                return "1~" + results[0];
            }
            else
            {
                return string.Format("0~Found {0} record(s).", results.Count.ToString("N0"));
            }
        }

    }
}
