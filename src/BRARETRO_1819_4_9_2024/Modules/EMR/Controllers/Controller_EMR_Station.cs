/*
 * Returns Mobile Medical Unit stations as a JSON array string for a user who has read access to
 * the program. The user's department decides the scope. Station users see only their own assigned
 * station. Everyone else sees all active units, optionally filtered by station name. Each row is
 * copied field by field into a JObject before serialization.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {

        public static string SearchAllStationDetailJSON_MMU(string RequestID, string searchText)
        {
            // The access check runs before any query; a denial returns a plain error sentence
            // rather than JSON, so callers must tell the two apart.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                LINQ_EMRDataContext MyLINQDataContext = new LINQ_EMRDataContext();
                LINQ_SYSTEMDataContext SMyLINQDataContext = new LINQ_SYSTEMDataContext();

                var the_user = SMyLINQDataContext.SysUserViews.Where(c => c.UserID == RequestID && c.Active == true).FirstOrDefault();
                List<EMR_StationView> Sr = new List<EMR_StationView>();
                // Takes the first active station assignment for this user; only the StationUser
                // branch uses it.
                string userStationID=MyLINQDataContext.EMR_StationUsers.Where(c => c.Active == true && c.UserID == the_user.UserID).Select(c => c.StationID).FirstOrDefault();
                if (the_user.DepartmentName != "StationUser")
                {
                    // An empty searchText matches every name; otherwise it is a substring match,
                    // so "North" matches "North Camp".
                    Sr = MyLINQDataContext.EMR_StationViews.Where(c => c.Active == true && (searchText == "" || (searchText != "" && (c.StationName.Contains(searchText))))
                    && c.ClinicTypeName == "Mobile Medical Unit").ToList();
                }
                else
                {
                    // In this branch searchText is ignored and the user's single station is the
                    // only possible result.
                    Sr = MyLINQDataContext.EMR_StationViews.Where(c => c.Active == true && c.StationID == userStationID
                    && c.ClinicTypeName == "Mobile Medical Unit").ToList();
                }



                var stationList = new JArray();
                foreach (var s in Sr)
                {
                    // Each dynamic assignment below adds a property of that name; ClinicType is
                    // filled from ClinicTypeName.
                    dynamic stationObject = new JObject();

                    stationObject.StationID = s.StationID;
                    stationObject.StationName = s.StationName;
                    stationObject.Remark = s.Remark;
                    stationObject.StationCode = s.StationCode;
                    stationObject.ClinicType = s.ClinicTypeName;
                    stationObject.Status = s.Status;
                    stationObject.TownshipName = s.TownshipName;
                    stationObject.CountryName = s.CountryName;
                    stationObject.Address = s.Address;
                    stationObject.CreatedByCode = s.CreatedByCode;
                    stationList.Add(stationObject);
                }

                return stationList.ToString();
            }
            else
            {
                return "Error : You don't have permission to view this page.";
            }
        }
    }
}
