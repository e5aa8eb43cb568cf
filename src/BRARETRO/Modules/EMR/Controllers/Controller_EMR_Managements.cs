/*
 * Builds a JSON array of active stations for a user, filtered by an optional search text. The user
 * must pass a read-access check and must exist as an active user. Users in department "SSBHO" get
 * every active station whose clinic type name contains "Capitation" or "Fee For Service". Any
 * other user gets only the active stations assigned to them, with no clinic-type filter. Each
 * station becomes an object with the same six fields.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station

    {
        #region  SearchAllStationCapAndFFSOnlyDetailJSON

        public static string SearchAllStationCapAndFFSOnlyDetailJSON(string RequestID, string searchText)
        {
            string JSON_OUTPUT = "";
            bool userAccess = Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read");
            if (!userAccess)
            {
                // Callers receive this plain message rather than JSON, so they must tell the two
                // apart before parsing.
                JSON_OUTPUT = "Error : You don't have permission to view this page.";
                return JSON_OUTPUT;

            }

            var db = new LINQ_EMRDataContext();
            var dbSys = new LINQ_SYSTEMDataContext();



            #region BasicValidation

            var checkUser = dbSys.SysUsers.Where(c => c.Active == true && c.UserID == RequestID).FirstOrDefault();
            // A missing or inactive user throws instead of returning an error string like the
            // access check does.
            if (checkUser == null) throw new Exception("User Not Found");

            #endregion
            dynamic JA = new JArray();
            // The comparison is exact and case-sensitive, so any other spelling takes the
            // assigned-stations branch.
            if (checkUser.DepartmentID != "SSBHO")
            {
                var userDetails = db.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
                foreach (var row in userDetails)
                {
                    // This runs one query per assignment row, and an empty searchText matches
                    // every station. If a station is assigned twice, it is added twice.
                    var station = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == row.StationID && (searchText=="" || c.StationName.Contains(searchText) || c.StationCode.Contains(searchText)) ).FirstOrDefault();
                    if (station != null)
                    {
                        dynamic JO = new JObject();

                        JO.StationID = station.StationID;
                        JO.StationName = station.StationName;
                        JO.StationCode = station.StationCode;
                        JO.ClinicTypeName = station.ClinicTypeName;
                        JO.TownshipName = station.TownshipName;
                        JO.CreatedByCode = station.CreatedByCode;

                        JA.Add(JO);

                    }
                }

            } else
            {
                // The clinic type test matches substrings, so any name containing either phrase is
                // included.
                var allStation = db.EMR_StationViews.Where(c => c.Active == true && (c.ClinicTypeName.Contains("Capitation") || c.ClinicTypeName.Contains("Fee For Service")) && (searchText == "" || c.StationName.Contains(searchText) || c.StationCode.Contains(searchText) )).ToList();

                foreach(var station in allStation)
                {
                    dynamic JO = new JObject();

                    JO.StationID = station.StationID;
                    JO.StationName = station.StationName;
                    JO.StationCode = station.StationCode;
                    JO.ClinicTypeName = station.ClinicTypeName;
                    JO.TownshipName = station.TownshipName;
                    JO.CreatedByCode = station.CreatedByCode;

                    JA.Add(JO);



                }


            }
            // When nothing matches, this yields an empty array, "[]".
            JSON_OUTPUT = JA.ToString();
            return JSON_OUTPUT;

        }


        #endregion




    }


}
