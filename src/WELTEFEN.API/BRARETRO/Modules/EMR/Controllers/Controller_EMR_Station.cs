/*
 * Returns, as a JSON string, the active hospital-type stations a user may pick for a referral,
 * optionally narrowed by a name search. The caller's read access is checked first; station views
 * are then filtered and each row is copied into a JSON object with a fixed set of keys.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetReferralHospitalJson(string RequestID, string searchText)
        {
            // A denied check returns a plain-text message, not JSON, so callers must tell it apart
            // from an array.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this page.";
            }

            EMR.LINQs.LINQ_EMRDataContext Q = new EMR.LINQs.LINQ_EMRDataContext();
            SYSTEM.LINQS.LINQ_SYSTEMDataContext I = new SYSTEM.LINQS.LINQ_SYSTEMDataContext();
            SYSTEM.LINQS.SysUserView user = I.SysUserViews.Where(c => c.UserID == RequestID).Where(c => c.Active == true)
                                 .FirstOrDefault();

            // An empty searchText keeps every name; otherwise a name must contain it. The clinic
            // type must equal one of three exact strings.
            List<EMR.LINQs.EMR_StationView> stations = Q.EMR_StationViews.Where(c => c.Active == true).Where(c => searchText == "" || (searchText != "" && c.StationName.Contains(searchText)))
                .Where(c =>
                    c.ClinicTypeName == "General Hospital" ||
                    c.ClinicTypeName == "Workers' Hospital" ||
                    c.ClinicTypeName == "Military Hospital"
                )
                .ToList();

            dynamic jsonArray = new JArray();

            foreach (var station in stations)
            {
                dynamic jsonObject = new JObject();
                // With dynamic, each assigned property name becomes the JSON key.
                jsonObject.StationID = station.StationID;
                jsonObject.StationName = station.StationName;
                jsonObject.Remark = station.Remark;
                jsonObject.StationCode = station.StationCode;
                jsonObject.ClinicType = station.ClinicTypeName;
                jsonObject.Status = station.Status;
                jsonObject.TownshipName = station.TownshipName;
                jsonObject.CountryName = station.CountryName;
                jsonObject.Address = station.Address;
                jsonObject.CreatedByCode = station.CreatedByCode;

                jsonArray.Add(jsonObject);
            }

            // No matching stations yields "[]".
            return jsonArray.ToString();
        }
    }
}
