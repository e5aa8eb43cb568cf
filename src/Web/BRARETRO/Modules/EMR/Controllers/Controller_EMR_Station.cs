/*
 * Builds a JSON array of active stations whose clinic type is "Workers' Hospital", optionally
 * narrowed by a station-name substring. Read access for the caller is checked first against the
 * class's AccessProgramCode. On refusal, a plain error sentence is returned instead of JSON.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetAllHospitalJson(string RequestID, string searchText)
        {
            string result = "";
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                var db = new LINQ_EMRDataContext();
                var dbsmt = new LINQ_SYSTEMDataContext();
                SysUserView user = dbsmt.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();
                // An empty searchText turns off the name filter. Otherwise StationName must
                // contain it, so "North" matches "North Ward".
                List<EMR_StationView> listStation =  db.EMR_StationViews.Where(c => c.Active == true)
                                                                         .Where(c => searchText == "" || (searchText != "" && c.StationName.Contains(searchText)))
                                                                         .Where(c=> c.ClinicTypeName == "Workers' Hospital").ToList();
                dynamic jarr = new JArray();
                foreach (EMR_StationView item in listStation)
                {
                    // Each station becomes one object with ten properties. ClinicTypeName is
                    // exposed under the key ClinicType.
                    dynamic jobj = new JObject();
                    jobj.StationID = item.StationID;
                    jobj.StationName = item.StationName;
                    jobj.Remark = item.Remark;
                    jobj.StationCode = item.StationCode;
                    jobj.ClinicType = item.ClinicTypeName;
                    jobj.Status = item.Status;
                    jobj.TownshipName = item.TownshipName;
                    jobj.CountryName = item.CountryName;
                    jobj.Address = item.Address;
                    jobj.CreatedByCode = item.CreatedByCode;
                    jarr.Add(jobj);
                }
                // An empty match list yields "[]" rather than an error.
                result = jarr.ToString();
            }
            else
            {
                // This is not JSON. Callers parsing the result must check for this "Error :" text
                // first.
                result = "Error : You don't have permission to view this page.";
            }
            return result;
        }
    }
}
