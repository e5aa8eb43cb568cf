/*
 * Returns active hospital stations as a JSON array string from a session-enabled web method, after
 * checking the caller's read access. A user whose department is "StationUser" sees only their own
 * station; any other user sees every station, optionally filtered by name. Each matching station
 * row becomes one JSON object in the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using Newtonsoft.Json;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        #region Search Page

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static string SearchAllStationDetailJSON_SAH9N6(string RequestID, string searchText)
        {
            // On a failed check the method returns a plain error message rather than JSON, so
            // callers must tell the two apart.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }
            LINQ_EMRDataContext bcc = new LINQ_EMRDataContext();
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();

            // The caller's active user record supplies DepartmentName and StationID, which choose
            // the branch below.
            var the_user = db.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true).FirstOrDefault();
            List<EMR_StationView> StationDetails = new List<EMR_StationView>();
            if (the_user.DepartmentName != "StationUser")
            {
                // An empty searchText matches every active station. Otherwise StationName must
                // contain the text: with "Cent", a station named "Central" matches and "North"
                // does not. Either way only the three listed clinic types are included.
                StationDetails = bcc.EMR_StationViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && c.StationName.Contains(searchText))) && (c.ClinicTypeName == "General Hospital" || c.ClinicTypeName == "Workers' Hospital" || c.ClinicTypeName == "Military Hospital")).ToList();
            }
            else
            {
                // searchText is ignored here; the result holds at most the user's own station.
                StationDetails = bcc.EMR_StationViews.Where(c => c.Active == true && c.StationID == the_user.StationID && (c.ClinicTypeName == "General Hospital" || c.ClinicTypeName == "Workers' Hospital" || c.ClinicTypeName == "Military Hospital")).ToList();
            }
            dynamic json = new Newtonsoft.Json.Linq.JArray();
            foreach (EMR_StationView row in StationDetails)
            {
                dynamic jObject = new Newtonsoft.Json.Linq.JObject();
                jObject.StationID = row.StationID;
                jObject.StationName = row.StationName;
                jObject.Remark = row.Remark;
                jObject.StationCode = row.StationCode;
                // The output key is ClinicType, not ClinicTypeName.
                jObject.ClinicType = row.ClinicTypeName;
                jObject.Status = row.Status;
                jObject.TownshipName = row.TownshipName;
                jObject.CountryName = row.CountryName;
                jObject.Address = row.Address;
                jObject.CreatedByCode = row.CreatedByCode;
                json.Add(jObject);
            }
            // With no matches the result is "[]".
            return json.ToString();
        }
        #endregion
    }
}
