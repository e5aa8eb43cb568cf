/*
 * Returns, as a JSON array string, the active EMR stations a user may see, limited to three clinic
 * types and an optional name or code search. A read-access check runs first, and a denial yields
 * an error message string instead of JSON, while an unknown or inactive user throws. Users in
 * department SSBHO get every matching station from one query. Other users get only the stations
 * linked to them in the station-user view, looked up one at a time. Both branches emit the same
 * six fields per station.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static String SearchAllStationDetailJSON(String RequestID, String searchText)
        {

            // The denial is returned as plain text, not thrown, so callers must tell it apart from
            // a JSON array.
            if(Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                return "Error : You don't have permission to view this page.";
            };
            //getting app database
            LINQ_EMRDataContext db = new LINQ_EMRDataContext();

            LINQ_SYSTEMDataContext sys = new LINQ_SYSTEMDataContext();

            var user = sys.SysUsers.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();

            if (user == null)
            {
                throw new Exception("User Not Found");
            }

            JArray arrList = new JArray();
            if (user.DepartmentID != "SSBHO")
            {

                // Here the clinic type filter runs on the user-station link rows, so the station
                // lookup below only checks Active and the search text.
                var userStationlist = db.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID && (c.ClinicTypeName == "Mobile Medical Unit" || c.ClinicTypeName == "Fee For Service" || c.ClinicTypeName == "Capitation")).ToList();
                foreach (var row in userStationlist)
                {
                    // An empty searchText turns the search off; otherwise a station matches when
                    // its name or code contains the text. A station linked to the user twice is
                    // added twice.
                    var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == row.StationID && (searchText == "" || c.StationName.Contains(searchText) || c.StationCode.Contains(searchText))).FirstOrDefault();
                    if (station != null)
                    {
                        dynamic targetStation = new JObject();

                        targetStation.StationID = station.StationID;
                        targetStation.StationName = station.StationName;
                        targetStation.StationCode = station.StationCode;
                        targetStation.ClinicTypeName = station.ClinicTypeName;
                        targetStation.TownshipName = station.TownshipName;
                        targetStation.CreatedByCode = station.CreatedByCode;

                        arrList.Add(targetStation);
                    }
                }
            }
            else
            {
                var stationList = db.EMR_StationViews.Where(c => c.Active == true && (c.ClinicTypeName == "Mobile Medical Unit" || c.ClinicTypeName == "Fee For Service" || c.ClinicTypeName == "Capitation") && (searchText == "" || c.StationName.Contains(searchText) || c.StationCode.Contains(searchText))).ToList();
                foreach (var station in stationList)
                {
                    dynamic targetStation = new JObject();

                    targetStation.StationID = station.StationID;
                    targetStation.StationName = station.StationName;
                    targetStation.StationCode = station.StationCode;
                    targetStation.ClinicTypeName = station.ClinicTypeName;
                    targetStation.TownshipName = station.TownshipName;
                    targetStation.CreatedByCode = station.CreatedByCode;

                    arrList.Add(targetStation);
                }
            }



            // With no matching stations the result is "[]".
            String json = arrList.ToString();

            return json;
        }
    }
}
