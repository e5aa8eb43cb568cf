/*
 * Builds JSON arrays of active location and station records for a requesting user. Each call first
 * checks read access for the program and returns a plain error string instead of JSON when access
 * is denied. The patient-location search walks each active station assigned to the user and
 * collects that station's hospital locations that match the search text. The schedule search lists
 * the active stations of one clinic type. Each call opens its own data context, and the two
 * methods share no state.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_MstLocation
	{
		public static string SearchPatientLocationDetailJSON(string RequestID, string searchText)
		{
			string result = "";

			// Denial returns a non-JSON message, so callers must check for it before parsing the
			// result.
			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				result = "Error : You don't have permission to view this page.";
				return result;
			}

            LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

			// A user with no active station assignments gets an empty array "[]".
			List<EMR_StationUser> stationUsers = dbEMR.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();

			JArray arrDatas = new JArray();

			foreach(EMR_StationUser station in stationUsers)
            {
                // An empty searchText keeps every hospital location; otherwise a substring match
                // on any of the five columns is enough. Because LocationType is fixed to
                // "Hospital", a text such as "Hosp" matches every row through that column.
                List<EMR_StationLocationView> mstLocationViews = dbEMR.EMR_StationLocationViews.Where(c => c.Active == true && c.StationID == station.StationID && c.LocationType == "Hospital" && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) ||
                    c.LocationName.Contains(searchText) || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText))))).ToList();

                // Rows from all stations go into one array, so a location linked to two of the
                // user's stations appears twice.
                foreach (EMR_StationLocationView location in mstLocationViews)
                {
                    dynamic objData = new JObject();

                    objData.LocationID = location.LocationID;
                    objData.LocationCode = location.LocationCode;
                    objData.LocationName = location.LocationName;
                    objData.LocationType = location.LocationType;
                    objData.LocationGroup = location.LocationGroup;
                    objData.Description = location.Description;
                    objData.Status = location.Status;
                    objData.CreatedByCode = location.CreatedByCode;
                    objData.ClinicTypeName = location.ClinicTypeName;
                    arrDatas.Add(objData);
                }
            }

            result = arrDatas.ToString();
            return result;
		}


		public static string SearchLocationDetailJSONForSchedule(string RequestID, string searchText)
		{
			string result = "";

			if (BRARETRO.Controllers.Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				result = "Error : You don't have permission to view this page.";
				return result;
			}

			LINQ_EMRDataContext dbEMR = new LINQ_EMRDataContext();

			// Only the Active flag and an exact clinic type name decide which stations are
			// returned.
			List<EMR_StationView> mstStations = dbEMR.EMR_StationViews.Where(c => c.Active == true &&
				 (searchText == "" || searchText != "") && c.ClinicTypeName == "Workers' Hospital").ToList();

			JArray arrDatas = new JArray();

			foreach (EMR_StationView location in mstStations)
			{
				dynamic objData = new JObject();

				objData.StationID = location.StationID;
				objData.StationCode = location.StationCode;
				objData.StationName = location.StationName;
				objData.Status = location.Status;
				objData.CreatedByCode = location.CreatedByCode;
				arrDatas.Add(objData);
			}

			result = arrDatas.ToString();
			return result;
		}
    }
}
