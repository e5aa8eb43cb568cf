/*
 * Returns, as a JSON array string, the active Capitation stations assigned to the requesting user,
 * optionally narrowed by a station-name search. A read-access check runs first, and a denied
 * caller gets a plain error sentence instead of JSON, so callers must tell the two apart.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetStationsDetailJSON_Capitation(string RequestID, string searchText)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            { return "Error : You don't have permission to view this page."; }
            else {
                LINQ_EMRDataContext DB_EMR = new LINQ_EMRDataContext();
                LINQ_SYSTEMDataContext DB = new LINQ_SYSTEMDataContext();

                // An empty searchText keeps every active Capitation station of the user; otherwise
                // only names containing the text match, so "North" matches "North Clinic".
                var dtStation = DB_EMR.EMR_StationUserViews.Where(s => s.Active == true && s.UserID == RequestID && s.ClinicTypeName == "Capitation" && (searchText == ""
                                                                                            || (searchText != "" && s.StationName.Contains(searchText)))).ToList();

                dynamic modelStations = new Newtonsoft.Json.Linq.JArray();

                if (dtStation != null)
                {
                    foreach (var r in dtStation)
                    {
                        // As a dynamic JObject, each assignment below creates a JSON key named
                        // after the property, such as StationID.
                        dynamic modelStation = new Newtonsoft.Json.Linq.JObject();
                        modelStation.StationID = r.StationID;
                        modelStation.StationName = r.StationName;
                        modelStation.StationCode = r.StationCode;
                        modelStation.ClinicType = r.ClinicTypeName;
                        modelStation.CountryName = r.CountryName;
                        modelStation.Address = r.Address;
                        modelStation.CreatedByCode = r.CreatedByCode;
                        modelStations.Add(modelStation);
                    }
                }

                // With no matching stations this yields "[]".
                return modelStations.ToString();
            }
        }
    }
}
