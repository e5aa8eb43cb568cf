/*
 * Returns the active EMR stations as JSON text for outside callers, once the requesting user
 * passes a read-permission check. Rows from the station view, optionally narrowed by a name
 * substring, are each copied into a JSON object with a fixed set of fields. A denied request gets
 * a plain error sentence rather than JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;
using System.Data;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetAllStationsforOuterService(string RequestID, string searchText)
        {
            // Access is checked before any data context is created, so a denied caller runs no
            // query.
            if (!BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read")) { return "Error : You don't have permission to view this page."; }

            LINQ_EMRDataContext data = new LINQ_EMRDataContext();

            LINQ_SYSTEMDataContext ctxSYS = new LINQ_SYSTEMDataContext();
            SysUserView cUserView = ctxSYS.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();

            // An empty searchText keeps every active station; otherwise only names containing it
            // pass, e.g. "North" matches "North Clinic".
            List<EMR_StationView> s = data.EMR_StationViews.Where(c => c.Active == true
                                                                              && (searchText == "" || (searchText != "" && c.StationName.Contains(searchText)))
                                                                              ).ToList();
            dynamic stationArray = new JArray();
            foreach (var o in s)
            {
                dynamic station = new JObject();
                station.StationID = o.StationID;
                station.StationName = o.StationName;
                station.Remark = o.Remark;
                station.StationCode = o.StationCode;
                // The ClinicType key holds the clinic type's name, not an ID.
                station.ClinicType = o.ClinicTypeName;
                station.Status = o.Status;
                station.TownshipName = o.TownshipName;
                station.CountryName = o.CountryName;
                station.Address = o.Address;
                station.CreatedByCode = o.CreatedByCode;

                stationArray.Add(station);
            }

            return (String)stationArray.ToString();
        }
    }
}
