/*
 * Reads, soft-deletes, saves and searches country master records through a LINQ to SQL data
 * context that each method creates for its own call. Each method passes AccessProgramCode,
 * RequestID and an action word to Controller_User_Access.CheckProgramAccess before it acts.
 * Listing and single-record reads use the Mst_CountryViews view filtered to active rows, and
 * writes change rows in Mst_Countries. Delete and save return their outcome as a status, a '~' and
 * a payload, while the read methods throw when access is denied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using BRARETRO.Modules.Master.LINQS;

namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstCountry
    {
        /// <summary>
        /// This program code is passed with each access check in the class. Only the action word
        /// ("read", "delete", "create" or "update") changes from method to method.
        /// </summary>
        private static string AccessProgramCode = "MASTER";
        public static List<Mst_CountryView> GetAllCountry(string RequestID)
        {

            // A denied read throws "No Access." straight to the caller, because the read methods
            // have no catch.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            var list = MY_context.Mst_CountryViews.Where(c => c.Active == true).OrderByDescending(c => c.CountryCode).ToList<Mst_CountryView>();
            return list;
        }
        public static Mst_CountryView GetCountry(string Country_id, string RequestID)
        {

            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            // Returns null when no active country has this ID.
            var obj = MY_context.Mst_CountryViews.Where(c => c.CountryID == Country_id && c.Active == true).FirstOrDefault();

            return obj;
        }
        public static string DeleteCountry(string Country_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            try
            {
                // This check sits inside the try, so a denied delete returns "Error~No Access."
                // instead of throwing.
                if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete")) { throw new Exception("No Access."); }
                Mst_Country obj = new Mst_Country();
                // Only an active row matches, so deleting a country that is already deleted
                // returns the not-found error.
                obj = MY_context.Mst_Countries.Where(c => c.CountryID == Country_id && c.Active == true).FirstOrDefault();
                if (obj == null)
                {
                    return "Error~We can't find";
                }
                // This is a soft delete: the row stays in the table and drops out of every read
                // that filters on Active.
                obj.Active = false;
                obj.ModifiedOn = DateTime.Now;
                obj.ModifiedBy = user_id;
                obj.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict lets LINQ to SQL attempt all pending updates before it
                // reports conflicts as one exception, which the catch turns into an "Error~"
                // result.
                MY_context.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveCountry(string Country_id, string user_id, string Country_code, string Country_name, string description, string RequestID)
        {
            try
            {


                LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
                Mst_Country obj = new Mst_Country();
                // An empty or null ID creates a country; any other ID edits one.
                if (Country_id == "" || Country_id == null)
                { // Check duplicate code
                    // Only active countries count as duplicates, so the code of a deleted country
                    // can be used again.
                    obj = MY_context.Mst_Countries.Where(c => c.CountryCode == Country_code && c.Active == true && (Country_id == "" || (Country_id != "" && c.CountryID != Country_id))).FirstOrDefault();
                    if (obj == null)
                    {
                        // Create permission is checked only after the duplicate test, so a
                        // duplicate code returns its own error even to a caller without create
                        // rights.
                        if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "create")) { throw new Exception("No Access."); }
                        // The new country gets a GUID string ID and is queued for insert. The
                        // assignments after the branch fill in its name, code and description
                        // before SubmitChanges writes it.
                        obj = new Mst_Country { CreatedBy = user_id, CreatedOn = DateTime.Now, Active = true, CountryID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        MY_context.Mst_Countries.InsertOnSubmit(obj);
                        Country_id = obj.CountryID;
                    }
                    else
                    {
                        if (obj.CountryCode == Country_code)
                        {
                            return "Error~Duplicate Country Code";
                        }
                    }
                }
                else
                {
                    // Edits need update permission. The row is then loaded by ID with no Active
                    // filter.
                    if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "update")) { throw new Exception("No Access."); }
                    obj = MY_context.Mst_Countries.Where(c => c.CountryID == Country_id).FirstOrDefault();
                    if (obj == null)
                    {
                        // The exception is thrown so that the catch returns "Error~System cannot
                        // find the record".
                        throw (new Exception("System cannot find the record"));
                    }
                }
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.CountryName = Country_name;
                obj.CountryCode = Country_code;
                obj.Description = description;
                MY_context.SubmitChanges();
                // For a create, this returns the newly generated ID after "Success~".
                return "Success~" + obj.CountryID ;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string GetAllCountryJSON(string RequestID)
        {

            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            // Only the ID, name, code and description are copied into new view objects, so the
            // JSON holds just these values and the other properties keep their defaults.
            var list = MY_context.Mst_CountryViews.Where(c => c.Active == true).OrderByDescending(c => c.CountryCode).Select(c => new Mst_CountryView
            {
                CountryID = c.CountryID,
                CountryName = c.CountryName,
                CountryCode = c.CountryCode,
                Description = c.Description
            }).ToList<Mst_CountryView>();

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(list);
            return json;
        }

        public static string do_single_search(string search_text,string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { throw new Exception("No Access."); }
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();

  

            // Searches the Mst_Countries table rather than the view, matching the text anywhere in
            // the code or name of active rows.
            List<string> list = MY_context.Mst_Countries.Where(c => (c.CountryCode.Contains(search_text) || c.CountryName.Contains(search_text)) && c.Active == true).Select(c => c.CountryID).ToList<string>();
            // One match gives "1~" plus its ID; any other count gives a message. For example, 1250
            // matches give "0~Found 1,250 record(s)." under a culture that uses a comma as the N0
            // group separator.
            if (list.Count == 1)
            {
                return "1~" + list[0];
            }
            else
            {
                return "0~Found " + list.Count.ToString("N0") + " record(s).";
            }

        }
    }
}
