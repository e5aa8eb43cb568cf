/*
 * Read-only location lookups that query active rows of the location view through LINQ data
 * contexts and return the result as text. Each method first checks read access for the class's
 * AccessProgramCode and the caller's RequestID. On denial it returns an "Error : ..." message
 * instead of data, so callers must tell the two kinds of string apart. The list methods differ
 * only in their filters and sort order, and they return a JSON array. do_single_search instead
 * returns a "flag~payload" string.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.LINQs;
using RestSharp;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {
        /// <summary>
        /// Returns warehouse locations visible to the requester's stations, as an indented JSON
        /// array with four fields per location.
        /// </summary>
        public static string GetAllLocationJSONByUserAccess(string RequestID)
        {    
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            LINQ_EMRDataContext emr_db = new LINQ_EMRDataContext();
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();
            dynamic dynObj = new JArray();
            // The station warehouse list drives the filter below: its first entry decides between
            // seeing all warehouses or only the listed ones.
            List<string> Location = Controller_EMR_Station.GetStationWarehouse(RequestID);
            // If Location[0] is "SSBHO", every active warehouse is returned. Otherwise a location
            // is kept only when its LocationID is in the station list; for example, with the list
            // ["W1","W2"] only those two IDs pass.
            var obj = db.Mst_LocationViews
                .Where(c => c.Active == true && (Location[0] == "SSBHO" || Location.Contains(c.LocationID)) && c.LocationType == "Warehouse")
                .Select(c => new LINQs.Mst_LocationView
                { 
                    LocationID = c.LocationID,
                    LocationName = c.LocationName,
                    LocationCode = c.LocationCode,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            // Copies each projected row into a JObject so the output holds exactly these four
            // properties and no others.
            foreach (var a in obj)
            {
                dynamic record = new JObject();
                record.LocationID = a.LocationID;
                record.LocationName = a.LocationName;
                record.LocationCode = a.LocationCode;
                record.CreatedByCode = a.CreatedByCode;
                dynObj.Add(record);
            }
        
            // JArray.ToString() produces indented JSON text.
            var JSON = (string)dynObj.ToString();
            return JSON;
        }

        /// <summary>
        /// Returns every active location, sorted by name in ascending order.
        /// </summary>
        public static string GetAllLocationDataJSON(string RequestID)
        {              
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            var obj = db.Mst_LocationViews
                .Where(c => c.Active == true )
                .OrderBy(c => c.LocationName)
                .Select(c => new LINQs.Mst_LocationView
                {            
                    LocationID = c.LocationID,
                    LocationCode = c.LocationCode,
                    LocationName = c.LocationName,
                    LocationType = c.LocationType,
                    LocationGroup = c.LocationGroup,
                    Description = c.Description,
                    Status = c.Status,
                    CreatedByCode = c.CreatedByCode
                }).ToList();
        
            var JSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
            return JSON;
        }

        /// <summary>
        /// Returns active locations filtered by creation date, sorted by name in descending order;
        /// the date strings must use the yyyy-MM-dd format.
        /// </summary>
        public static string GetAllLocationJSON(string RequestID, string from_date,  string to_date,  string search_date,  string search_period,  string search_all )
        {

            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            var from_date_search = DateTime.Today;
            var to_date_search = DateTime.Today;


            // TryParseExact overwrites its out argument even when it fails, setting it to
            // DateTime.MinValue. An unparsable date therefore becomes the minimum date, not today.
            DateTime.TryParseExact(from_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out from_date_search);
            DateTime.TryParseExact(to_date, "yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out to_date_search);

            // With search_all "true", no date filter applies. With search_period "true", a row
            // passes when its creation date falls in the inclusive range from..to; with "false",
            // only rows created on from_date pass. Any other combination returns an empty array;
            // for example, search_all "false" with search_period "" gives "[]".
            var obj = db.Mst_LocationViews
                .Where(c => c.Active == true 
                && (
                    search_all == "true" || (
                    (search_period == "true" && c.CreatedOn.Date >= from_date_search.Date && c.CreatedOn.Date <= to_date_search.Date) ||
                    (search_period == "false" && c.CreatedOn.Date ==  from_date_search.Date))))
                .OrderByDescending(c => c.LocationName)
                .Select(c => new LINQs.Mst_LocationView
                { 
                    LocationID = c.LocationID, 
                    LocationCode = c.LocationCode,
                    LocationName = c.LocationName,
                    LocationType = c.LocationType,
                    LocationGroup = c.LocationGroup,
                    Description = c.Description,
                    Status = c.Status,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            var JSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
            return JSON;
        }

        /// <summary>
        /// Lists active hospital-type locations whose Status is "Active", optionally narrowed by a
        /// text search.
        /// </summary>
        public static string GetAllLocation_WardJSON(string RequestID, string searchText) {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // An empty searchText disables the text filter. Otherwise a row matches when any of
            // five text columns contains it; for example, "ICU" matches a row whose code, name,
            // type, group or description includes "ICU".
            var obj = db.Mst_LocationViews
                .Where(c => c.Active == true && c.LocationType == "Hospital" && c.Status == "Active"
                && (searchText == "" || (searchText != "" && (
                        c.LocationCode.Contains(searchText) ||
                        c.LocationName.Contains(searchText) ||
                        c.LocationType.Contains(searchText) ||
                        c.LocationGroup.Contains(searchText) ||
                        c.Description.Contains(searchText)))))
                .OrderByDescending(c => c.LocationName)
                .Select(c => new LINQs.Mst_LocationView
                { 
                    LocationID = c.LocationID, 
                    LocationCode = c.LocationCode,
                    LocationName = c.LocationName,
                    LocationType = c.LocationType,
                    LocationGroup = c.LocationGroup,
                    Description = c.Description,
                    Status = c.Status,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            var JSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
            return JSON;
        }

        /// <summary>
        /// Same as the ward search above, but it requires IsTranferWard and does not check Status.
        /// </summary>
        public static string GetAllLocation_WardJSONForSHA6(string RequestID, string searchText)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            var obj = db.Mst_LocationViews
                .Where(c => c.Active == true && c.IsTranferWard == true && c.LocationType == "Hospital"
                && (searchText == "" || (searchText != "" && (
                        c.LocationCode.Contains(searchText) ||
                        c.LocationName.Contains(searchText) ||
                        c.LocationType.Contains(searchText) ||
                        c.LocationGroup.Contains(searchText) ||
                        c.Description.Contains(searchText)))))
                .OrderByDescending(c => c.LocationName)
                .Select(c => new LINQs.Mst_LocationView
                {
                    LocationID = c.LocationID,
                    LocationCode = c.LocationCode,
                    LocationName = c.LocationName,
                    LocationType = c.LocationType,
                    LocationGroup = c.LocationGroup,
                    Description = c.Description,
                    Status = c.Status,
                    CreatedByCode = c.CreatedByCode
                }).ToList();

            var JSON = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(obj);
            return JSON;
        }

        /// <summary>
        /// Searches active locations by code or name and signals whether the match is unique.
        /// </summary>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }
            LINQ_MasterDataContext db = new LINQ_MasterDataContext();

            // Only the IDs are fetched, because the result just needs the count and, when there is
            // exactly one match, that single ID.
            var targ = db.Mst_LocationViews.Where(c => (c.LocationCode.Contains(search_text) || c.LocationName.Contains(search_text)) && c.Active == true)
                .Select(c => c.LocationID).ToList();

            // Exactly one match returns "1~" followed by the LocationID, for example "1~L001".
            if (targ.Count == 1)
            {
                return "1~" + targ[0];
            }
            else
            {
                // Zero or several matches return "0~Found n record(s).", with n formatted by "N0"
                // in the current culture. For example, 1234 matches gives "0~Found 1,234
                // record(s)." under an en-US culture, and no match gives "0~Found 0 record(s).".
                return string.Format("0~Found {0} record(s).", targ.Count.ToString("N0"));
            }
        }
 
    }
}
