/*
 * Reads, soft-deletes, saves and searches city master records through a LINQ to SQL data context
 * that each method creates for its own call, so no state is shared between calls. Listing and
 * single-record reads go through the Mst_CityViews view and return only rows whose Active flag is
 * true. Writes change rows in Mst_Cities. The delete and save methods catch exceptions and report
 * every outcome as a status, a '~' separator and a payload, such as "Success~" plus an ID or
 * "Error~" plus a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq;
using BRARETRO.Modules.Master.LINQS;
namespace BRARETRO.Modules.Master.Controllers
{
    public class Controller_MstCity
    {
        public static List<Mst_CityView> GetAllCity(string RequestID)
        {

            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            // Active cities are sorted by code in descending order, so a city coded "B02" is
            // listed before "B01".
            var list = MY_context.Mst_CityViews.Where(c => c.Active == true).OrderByDescending(c => c.CityCode).ToList<Mst_CityView>();
            return list;
        }
        public static Mst_CityView GetCity(string City_id, string RequestID)
        {
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            // Returns null when no active city has this ID, including a city that DeleteCity has
            // deactivated.
            var obj = MY_context.Mst_CityViews.Where(c => c.CityID == City_id && c.Active == true).FirstOrDefault();

            return obj;
        }
        public static string DeleteCity(string City_id, string user_id, string RequestID)
        {
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            try
            {

                Mst_City obj = new Mst_City();
                // Only an active row matches, so deleting the same ID a second time finds nothing
                // and returns the not-found error.
                obj = MY_context.Mst_Cities.Where(c => c.CityID == City_id && c.Active == true).FirstOrDefault();
                if (obj == null)
                {
                    return "Error~We can't find";
                }
                // This is a soft delete: the row stays in the table, but the Active filter on the
                // reads hides it from then on.
                obj.Active = false;
                obj.ModifiedOn = DateTime.Now;
                obj.ModifiedBy = user_id;
                // LastAction gets a fresh GUID on each change, both here and in SaveCity.
                obj.LastAction = Guid.NewGuid().ToString();
                // With ContinueOnConflict, LINQ to SQL attempts every pending update and then
                // reports any conflicts together as one exception, which the catch below turns
                // into an "Error~" result.
                MY_context.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string SaveCity(string City_id, string user_id, string City_code, string City_name,string stage_id,string note, string RequestID)
        {
            try
            {


                LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
                Mst_City obj = new Mst_City();
                // An empty or null ID means create a city; any other value means edit an existing
                // row.
                if (City_id == "" || City_id == null)
                { // Check duplicate code
                    // Looks for an active city that already uses this code; inactive cities with
                    // the same code do not block a new one.
                    obj = MY_context.Mst_Cities.Where(c => c.CityCode == City_code && c.Active == true && (City_id == "" || (City_id != "" && c.CityID != City_id))).FirstOrDefault();
                    if (obj == null)
                    {
                        // The new row gets a GUID string as its ID and is queued for insert. The
                        // shared assignments after the branch fill in its code, name, stage and
                        // note before SubmitChanges writes it.
                        obj = new Mst_City { CreatedBy = user_id, CreatedOn = DateTime.Now, Active = true, CityID = Guid.NewGuid().ToString(), LastAction = Guid.NewGuid().ToString() };
                        MY_context.Mst_Cities.InsertOnSubmit(obj);
                        City_id = obj.CityID;
                    }
                    else
                    {
                        if (obj.CityCode == City_code)
                        {
                            return "Error~Duplicate City Code";
                        }
                    }
                }
                else
                {
                    // The edit path loads the row by ID alone, with no Active filter, so a
                    // deactivated city can still be edited here.
                    obj = MY_context.Mst_Cities.Where(c => c.CityID == City_id).FirstOrDefault();
                    if (obj == null)
                    {
                        // The exception is thrown so that the catch below returns "Error~System
                        // cannot find the record".
                        throw (new Exception("System cannot find the record"));
                    }
                }
                obj.ModifiedBy = user_id;
                obj.ModifiedOn = DateTime.Now;
                obj.LastAction = Guid.NewGuid().ToString();
                obj.CityCode = City_code;
                obj.CityName = City_name;
                // A null stage ID is stored as an empty string.
                obj.StageID = stage_id == null ? "" : stage_id;
                obj.Note = note;
                MY_context.SubmitChanges();
                // For a new city this returns the generated ID, as "Success~" followed by the
                // GUID.
                return "Success~" + obj.CityID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        public static string GetAllCityJSON(string RequestID)
        {

            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();
            // Only six fields are copied into fresh view objects, so the JSON carries those values
            // and every other property keeps its default.
            var list = MY_context.Mst_CityViews.Where(c => c.Active == true).OrderByDescending(c => c.CityCode).Select(c=>new Mst_CityView
            {
                CityID = c.CityID,
                CityCode = c.CityCode,
                CityName = c.CityName,
                StageID = c.StageID,
                StageName = c.StageName,
                Note = c.Note,
            }).ToList<Mst_CityView>();

            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = serializer.Serialize(list);
            return json;
        }
        public static string do_single_search(string search_text, string RequestID)
        {
            LINQ_MasterDataContext MY_context = new LINQ_MasterDataContext();

            // Matches the text anywhere in the code, name or stage name of active cities, and
            // keeps only their IDs.
            List<string> list = MY_context.Mst_CityViews.Where(c => (c.CityCode.Contains(search_text) || c.CityName.Contains(search_text) || c.StageName.Contains(search_text)) && c.Active == true).Select(c => c.CityID).ToList<string>();
            // Exactly one match returns "1~" and its ID. Zero or several matches return "0~" with
            // a count, so 3 matches give "0~Found 3 record(s).".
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
