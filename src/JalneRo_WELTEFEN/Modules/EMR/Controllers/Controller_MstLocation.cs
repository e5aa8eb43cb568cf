/*
 * Returns, as JSON text, the active warehouse locations of every active station assigned to the
 * requesting user, optionally filtered by a search string. The read-access check runs first, then
 * the user's stations are loaded and each station's locations are queried and copied field by
 * field into one shared JArray.
 */
using Newtonsoft.Json;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;
using System;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_MstLocation
    {


        public static string SearchPatientLocationDetailJSONByWarehouse(string RequestID, string searchText)
        {
            // On denial a plain message string is returned, not JSON.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_EMRDataContext EMRDB = new LINQ_EMRDataContext();
            var stationlist = EMRDB.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
            // Create a new JSON array
            dynamic rows = new Newtonsoft.Json.Linq.JArray();

            foreach (EMR_StationUserView station in stationlist)
            {

                // Runs one query per station. An empty searchText matches every warehouse
                // location; otherwise a match in any of the five fields is enough. Results are not
                // deduplicated, so a location returned for two stations is added twice.
                var load_data = EMRDB.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station.StationID && c.LocationType == "Warehouse" &&
                    (searchText == "" ||
                    (searchText != "" && (c.LocationCode.Contains(searchText)
                   || c.LocationName.Contains(searchText)
                   || c.LocationType.Contains(searchText)
                   || c.LocationGroup.Contains(searchText)
                   || c.Description.Contains(searchText)))
                   )).ToList();

                foreach (EMR_StationLocationView p in load_data)
                {

                    dynamic row = new Newtonsoft.Json.Linq.JObject();

                    row.LocationID = p.LocationID;
                    row.LocationCode = p.LocationCode;
                    row.LocationName = p.LocationName;
                    row.LocationType = p.LocationType;
                    row.LocationGroup = p.LocationGroup;
                    row.Description = p.Description;
                    row.Status = p.Status;
                    row.CreatedByCode = p.CreatedByCode;


                    rows.Add(row);

                }


            }

            // With no stations or no matches this yields "[]".
            string data = (rows).ToString();

            return data;

        }
    }
}
