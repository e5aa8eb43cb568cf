/*
 * Reads, soft-deletes, saves and searches city records, with one LINQ to SQL data context per
 * call. Reads and the search go through the city view filtered to active rows; saves and deletes
 * change the city table, and DeleteCity only clears Active. SaveCity also normalises the note so
 * that blank-like input is stored as an empty string.
 */
using BRARETRO.Modules.Zalmefen.LINQs;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.Zalmefen.Controllers
{
    public class Controller_MstCity
    {
        /// <summary>
        /// Returns active cities in ascending code order, while GetAllCityJSON sorts in descending
        /// order.
        /// </summary>
        public static List<Mst_CityView> GetAllCity(string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            return dc.Mst_CityViews.Where(c => c.Active == true).OrderBy(c => c.CityCode).ToList();
        }
        /// <summary>
        /// Returns null when the ID is unknown or the city is inactive.
        /// </summary>
        public static Mst_CityView GetCity(string City_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            return dc.Mst_CityViews.Where(c => c.CityID == City_id && c.Active == true).FirstOrDefault();
        }
        public static string DeleteCity(string City_id, string user_id, string RequestID)
        {
            LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
            try
            {
                var City = new Mst_City();
                // Matching only active rows makes a repeat delete of the same ID return "Error~We
                // can't find".
                City = dc.Mst_Cities.Where(c => c.CityID == City_id && c.Active == true).FirstOrDefault();
                if (City == null)
                {
                    return "Error~We can't find";
                }
                City.Active = false;
                City.ModifiedOn = DateTime.Now;
                City.ModifiedBy = user_id;
                City.LastAction = Guid.NewGuid().ToString();
                // ContinueOnConflict attempts all pending changes, and any conflict then surfaces
                // as an exception that becomes an "Error~" string.
                dc.SubmitChanges(ConflictMode.ContinueOnConflict);
                return "Success~";
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// An empty or null City_id inserts and any other value updates the stored row; the method
        /// returns "Success~" with the ID, or "Error~" with a message.
        /// </summary>
        public static string SaveCity(string City_id, string user_id, string City_code, string City_name, string note, string RequestID)
        {
            try
            {
                LINQ_ZalmefenDataContext dc = new LINQ_ZalmefenDataContext();
                var City = new Mst_City();
                if (City_id == "" || City_id == null)
                {
                    // The code must be unique among active cities; a code used only by inactive
                    // cities can be inserted again.
                    City = dc.Mst_Cities.Where(c => c.CityCode == City_code && c.Active == true && (City_id == "" || (City_id != "" && c.CityID != City_id))).FirstOrDefault();
                    if (City == null)
                    {      // insert mode
                        City = new Mst_City
                        {
                            CreatedBy = user_id,
                            CreatedOn = DateTime.Now,
                            Active = true,
                            CityID = Guid.NewGuid().ToString(),
                            LastAction = Guid.NewGuid().ToString(),
                        };
                        dc.Mst_Cities.InsertOnSubmit(City);
                        City_id = City.CityID;
                    }
                    else
                    {
                        // A row found here always carries this code, so the insert stops with the
                        // duplicate error.
                        if (City.CityCode == City_code)
                        {
                            return "Error~Duplicate City Code";
                        }
                    }
                }
                else
                {
                    // There is no Active filter here, so editing an inactive city works and leaves
                    // the city inactive.
                    City = dc.Mst_Cities.Where(c => c.CityID == City_id).FirstOrDefault();
                    if (City == null)
                        throw new Exception("System cannot find the record");
                    // update mode
                }
                City.ModifiedBy = user_id;
                City.ModifiedOn = DateTime.Now;
                City.LastAction = Guid.NewGuid().ToString();
                
                City.CityCode = City_code;
                City.CityName = City_name;
                // Null, empty and the literal text "undefined" all store an empty note, so Note is
                // never null after a save.
                if (note != "" && note != null && note != "undefined")
                {
                    City.Note = note;
                }
                else
                    City.Note = "";

                // The change set's Updates holds only a loaded city, so an edit is logged and a
                // new city is not; the changes to ModifiedOn and LastAction guarantee that the
                // edit appears.
                var modifiedTrack = (Mst_City)(dc.GetChangeSet().Updates.OfType<Mst_City>().FirstOrDefault());
                if (modifiedTrack != null)
                {
                    // This is read before SubmitChanges, since submitting resets the original
                    // values the modified-member list compares against.
                    if (!BRARETRO.Controllers.Controller_SystemLog.WirteUpdateLog(dc.Mst_Cities.GetModifiedMembers(modifiedTrack).ToList(), City_id, user_id))
                    {
                    }
                }
                dc.SubmitChanges();
                return "Success~" + City.CityID;
            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
        /// <summary>
        /// Builds a JSON array of active cities in descending code order, copying the ID, code,
        /// name and note into each item.
        /// </summary>
        public static string GetAllCityJSON(string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            var result = dc.Mst_CityViews.Where(c => c.Active == true).OrderByDescending(c => c.CityCode).Select(c => new Mst_CityView()
            {
                CityID = c.CityID,
                CityCode = c.CityCode,
                CityName = c.CityName,
                Note = c.Note
            }).ToList();

            var json = new JavaScriptSerializer().Serialize(result);
            return json;
        }
        /// <summary>
        /// Unlike the brand and car searches, this one reads the view; one match gives "1~" and the
        /// ID, while zero or several give text such as "0~Found 0 record(s)."
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            var dc = new LINQ_ZalmefenDataContext();
            List<string> tmp_result = dc.Mst_CityViews.Where(c => (c.CityCode.Contains(search_text) || c.CityName.Contains(search_text)) && c.Active == true)
                                             .Select(c => c.CityID).ToList();
            if (tmp_result.Count == 1)
            {
                return "1~" + tmp_result[0];
            }
            return String.Format("0~Found {0} record(s).", tmp_result.Count.ToString("N0"));
        }
    }
}
