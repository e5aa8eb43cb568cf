/*
 * Returns, as a JSON array string, the active EMR stations a requesting user may see, but only
 * after a read-access check for that user. It loads the active user record, then picks one of
 * three station filters from the user's department and role. Each matching station is copied into
 * a JObject of fixed keys. When the access check fails, the permission error text is returned
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Text.Json.Serialization;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using BRARETRO.Modules.SYSTEM.Controllers;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {

        [WebMethod]
        public static string SearchAllStationDetailJSON_FFS(string RequestID , string searchText)
        {
            // Stays the reply unless the access check passes and overwrites it with the station
            // array.
            string JSON = "Error : You don't have permission to view this page.";

            if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {


                LINQ_EMRDataContext fax = new LINQ_EMRDataContext();

                LINQ_SYSTEMDataContext i = new LINQ_SYSTEMDataContext();
                // Takes the first active user view whose UserID equals RequestID.
                var the_user = i.SysUserViews
                    .Where(c => c.UserID == RequestID)
                    .Where(c => c.Active == true)
                    .FirstOrDefault();


                List<EMR_StationView> s = new List<EMR_StationView>();
                // Station IDs linked to the user through active assignment rows; only the
                // clinic-administrator branch reads this list.
                var userStationIDList = fax.EMR_StationUsers.Where(c => c.Active == true)
                    .Where(c => c.UserID == the_user.UserID)
                    .Select(c => c.StationID)
                    .ToList();

                if (the_user.DepartmentName != "StationUser")
                {
                    // The search text is applied only here. An empty string matches every name;
                    // any other text keeps names containing it, limited to three clinic types.
                    s = fax.EMR_StationViews
                    .Where(c => c.Active == true)
                    .Where(c => searchText == "" || (searchText != "" && c.StationName.Contains(searchText)))
                    .Where(c => c.ClinicTypeName == "Fee For Service" || c.ClinicTypeName == "Workers' Hospital" || c.ClinicTypeName == "Capitation")
                    .ToList();
                }
                else
                {
                    if (the_user.RoleName == "Clinic Administrator (FFS)" || the_user.RoleName == "Clinic Administrator (Capitation)")
                    {
                        // Only stations assigned to this administrator are returned, so an empty
                        // assignment list gives an empty array.
                        s = fax.EMR_StationViews
                       .Where(c => c.Active == true)
                        .Where(c => userStationIDList.Contains(c.StationID))
                       .ToList();
                    }
                    else
                    {
                        // Any other station user sees every active Fee For Service station.
                        s = fax.EMR_StationViews
                        .Where(c => c.Active == true)
                        .Where(c => c.ClinicTypeName == "Fee For Service")
                        .ToList();
                    }

                }
                JArray rs = new JArray();
                foreach (var q in s)
                {
                    dynamic j = new JObject();
                    // Property names set here become the JSON keys; ClinicType carries
                    // ClinicTypeName.
                    j.StationID = q.StationID;
                    j.StationName = q.StationName;
                    j.Remark = q.Remark;
                    j.StationCode = q.StationCode;
                    j.ClinicType = q.ClinicTypeName;
                    j.Status = q.Status;

                    j.TownshipName = q.TownshipName;
                    j.CountryName = q.CountryName;
                    j.Address = q.Address;

                    j.CreatedByCode = q.CreatedByCode;
                    rs.Add(j);
                }
                // With no matching stations this yields an empty JSON array.
                JSON = rs.ToString();
            }

            return JSON;
        }
    }
}
