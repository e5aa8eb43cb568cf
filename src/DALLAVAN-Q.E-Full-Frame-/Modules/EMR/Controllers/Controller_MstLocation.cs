/*
 * Builds a JSON array string of the active warehouse locations the requesting user can reach
 * through their active station assignments, optionally filtered by search text. It checks read
 * access first and returns a plain error string instead of JSON when access is denied, so callers
 * must tell the two apart. The data walks from station users to station locations to location view
 * rows.
 */
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;
using System.Web;

namespace BRARETRO.Modules.EMR.Controllers
{
	public partial class Controller_MstLocation
	{
		public static string SearchStockFromLocationDetailJSON(String RequestID, String searchText)
		{
			// Nothing is queried unless read access for this program code is granted.
			if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
			{
				return "Error : You don't have permission to view this page.";
			}
			else
			{
				LINQ_MasterDataContext mst = new LINQ_MasterDataContext();
				LINQ_EMRDataContext mer = new LINQ_EMRDataContext();
				dynamic jsonOutput = new JArray();

				var stations = mer.EMR_StationUsers.Where(c => c.Active == true && c.UserID == RequestID).ToList();
				foreach (var station in stations)
				{
					var stationLocations = mer.EMR_StationLocations.Where(c => c.Active == true && c.StationID == station.StationID).ToList();
					foreach (var location in stationLocations)
					{
						// An empty searchText matches every location; otherwise any one of the
						// five text fields may contain it. A location linked to two stations is
						// added twice.
						var datas = mst.Mst_LocationViews.Where(c => c.Active == true && c.LocationID == location.LocationID && (searchText == "" || (searchText != "" && (c.LocationCode.Contains(searchText) || c.LocationName.Contains(searchText) || c.LocationType.Contains(searchText) || c.LocationGroup.Contains(searchText) || c.Description.Contains(searchText)))) && c.LocationType == "Warehouse").ToList();
						foreach (var data in datas)
						{
							dynamic jsonOutputRow = new JObject();
							jsonOutputRow.LocationID = data.LocationID;
							jsonOutputRow.LocationCode = data.LocationCode;
							jsonOutputRow.LocationName = data.LocationName;
							jsonOutputRow.LocationType = data.LocationType;
							jsonOutputRow.LocationGroup = data.LocationGroup;
							jsonOutputRow.Description = data.Description;
							jsonOutputRow.Status = data.Status;
							jsonOutputRow.CreatedByCode = data.CreatedByCode;

							jsonOutput.Add(jsonOutputRow);
						}
					}
				}

				// No matching rows produce the string of an empty array.
				return jsonOutput.ToString();
			}
		}
	}
}
