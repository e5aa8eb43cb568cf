/*
 * Builds a JSON array string of the active stations in one township that the requesting user may
 * see. It first checks read permission and looks up the user. It then picks one of three station
 * queries by the user's department and role. Each matching station becomes an object with
 * StationID, StationName, StationCode and CreatedByCode. Failures come back as a plain message
 * string or an exception, not JSON.
 */
using System;
using System.Linq;
using System.Web;
using BRARETRO.Modules.EMR.LINQs;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.Controllers;


namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static string GetAllStationJSONByUserAccess(string RequestID, string township_id)
        {
            // A failed read check returns a plain message rather than JSON, so callers must tell
            // it apart from the array.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                return "Error : You don't have permission to view this record.";
            }

            var db = new LINQ_EMRDataContext();
            var ssmerdb = new LINQ_MasterDataContext();
            var user = Controller_SysUser.GetUser(RequestID, RequestID);
            // This lookup runs before the township check, so an unknown user throws even when
            // township_id is empty.
            if (user == null) throw new Exception("User Not Found");

            dynamic ja = new JArray();
            // A null or empty township yields an empty JSON array without querying stations.
            if (township_id == "" || township_id == null)
            {
                return "[]";
            }
            {
                // Users outside department "SSBHO" get a narrowed list, while SSBHO users get
                // every active station in the township from the else branch.
                if (user.DepartmentID != "SSBHO")
                {
                    if (user.RoleName == "Pharmacy Administrator" || user.RoleName == "Pharmacy Stock")
                    {
                        // Pharmacy roles see all active township stations whose clinic type name
                        // contains "Fee", whatever their station assignments.
                        var summ = db.EMR_StationViews.Where(c => c.Active == true && c.TownshipID == township_id && c.ClinicTypeName.Contains("Fee")).ToList();
                        foreach (var row in summ)
                        {
                            dynamic jh = new JObject();
                            jh.StationID = row.StationID;
                            jh.StationName = row.StationName;
                            jh.StationCode = row.StationCode;
                            jh.CreatedByCode = row.CreatedByCode;
                            ja.Add(jh);
                        }

                    }
                    else
                    {
                        // Other users see only stations they are actively assigned to, each looked
                        // up separately. An assignment to an inactive station or one in another
                        // township is skipped, and duplicate assignment rows give duplicate
                        // entries.
                        var station_users = db.EMR_StationUserViews.Where(c => c.Active == true && c.UserID == RequestID).ToList();
                        foreach (var row in station_users)
                        {
                            var station_row = db.EMR_StationViews.Where(c => c.Active == true && c.StationID == row.StationID && c.TownshipID == township_id).FirstOrDefault();
                            if (station_row != null)
                            {
                                dynamic jh = new JObject();
                                jh.StationID = station_row.StationID;
                                jh.StationName = station_row.StationName;
                                jh.StationCode = station_row.StationCode;
                                jh.CreatedByCode = station_row.CreatedByCode;
                                ja.Add(jh);
                            }
                        }
                    }
                }
                else
                {
                    var summ = db.EMR_StationViews.Where(c => c.Active == true && c.TownshipID == township_id).ToList();
                    foreach (var row in summ)
                    {
                        dynamic jh = new JObject();
                        jh.StationID = row.StationID;
                        jh.StationName = row.StationName;
                        jh.StationCode = row.StationCode;
                        jh.CreatedByCode = row.CreatedByCode;
                        ja.Add(jh);
                    }

                }
                // If no station matched, this yields "[]".
                return ja.ToString();
            }
        }

    }
}
