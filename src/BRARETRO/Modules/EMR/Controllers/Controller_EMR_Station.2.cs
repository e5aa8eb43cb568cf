/*
 * Returns the active stations linked to a user as a JSON array string, optionally filtered by
 * text. The caller's read access is checked first, then the user, their station links and each
 * linked station are read from two data contexts.
 */
using BRARETRO.Controllers;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARETRO.Modules.SYSTEM.LINQS;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using RestSharp;
using Newtonsoft.Json;
using System.Text.Json.Nodes;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetStationForUser(string RequestID, string searchText)
        {
            string RetVal;
            // A failed permission check comes back as a plain error string rather than an
            // exception, so callers must inspect the text.
            if (Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read") == false)
            {
                RetVal = "Error : You don't have permission to view this page.";
            }
            else
            {
                var StationDTX = new EMR.LINQs.LINQ_EMRDataContext();
                var DTX = new SYSTEM.LINQS.LINQ_SYSTEMDataContext();
                var SystemUser = DTX.SysUsers.Where(U => U.Active == true && U.UserID == RequestID).FirstOrDefault();

                // An inactive or unknown user throws, unlike the permission case.
                if (SystemUser == null) throw new Exception("User Not Found");

                dynamic ResData = new JArray();
                var ListStationUser = StationDTX.EMR_StationUserViews.Where(S => S.Active == true && S.UserID == RequestID).ToList();
                foreach (var StationUser in ListStationUser)
                {
                    // An empty searchText matches every active station. Otherwise the name or code
                    // must contain it. Links whose station is inactive or unmatched are skipped.
                    var station = StationDTX.EMR_StationViews.Where(W => W.Active == true && W.StationID == StationUser.StationID && (searchText == "" || W.StationName.Contains(searchText) || W.StationCode.Contains(searchText))).FirstOrDefault();
                    if (station != null)
                    {
                        dynamic Data = new JObject();
                        Data.StationID = station.StationID;
                        Data.StationName = station.StationName;
                        Data.StationCode = station.StationCode;
                        Data.ClinicTypeName = station.ClinicTypeName;
                        Data.TownshipName = station.TownshipName;
                        Data.CreatedByCode = station.CreatedByCode;
                        ResData.Add(Data);
                    }
                }

                // With no matches the result is "[]".
                RetVal = ResData.ToString();
            }
            return RetVal;
        }
    }
}
