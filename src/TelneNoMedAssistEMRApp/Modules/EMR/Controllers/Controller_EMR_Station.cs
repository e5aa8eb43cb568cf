/*
 * Returns station data scoped to a user: all active stations after a read-permission check, or the
 * station IDs or hospital location IDs assigned to one user. The per-user methods first ask
 * ISSSBHOAcc about the user, and when it answers "SSBHO" they return only that marker without
 * querying assignments.
 */
using BRARETRO.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_EMR_Station
    {
        public static List<EMR_StationView> GetAllStation(string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("Error : You don't have permission to view this record.");
            }

            LINQ_EMRDataContext db = new LINQ_EMRDataContext();
            // Only active stations, ordered oldest first by CreatedOn.
            return db.EMR_StationViews.Where(c => c.Active == true).OrderBy(c => c.CreatedOn).ToList();
        }


        public static List<string> GetStationLocation(string UserID)
        {
            var x = new List<EMR_StationUser>();
            var db = new LINQ_EMRDataContext();
            var i = new List<string>();
            var ISSBHO = ISSSBHOAcc(UserID);
            if (ISSBHO != "SSBHO") {
                x = db.EMR_StationUsers.Where(c => c.Active == true && c.UserID == UserID).ToList();
                foreach (var station in x)
                {
                    // Runs one query per active assignment and appends the results, so a location
                    // shared by two stations appears twice.
                    i.AddRange(db.EMR_StationLocationViews.Where(c => c.Active == true && c.LocationType == "Hospital" && c.StationID == station.StationID).Select(c => c.LocationID).ToList());

                }
            }
            else {
                i.Add("SSBHO");
                }
            // An empty result becomes [""], so callers never get an empty list.
            if (i.Count == 0) { i.Add(""); }
            return i;
        }


        public static List<string> GetStation(string UserID)
        {
            var db = new LINQ_EMRDataContext();
            var i = new List<string>();
            var ISSBHO = ISSSBHOAcc(UserID);
            if (ISSBHO !="SSBHO")
            {
                 // Replaces the list with the user's active station IDs.
                 i=db.EMR_StationUsers.Where(c => c.Active == true && c.UserID == UserID).Select(c => c.StationID).ToList();
            } else { i.Add("SSBHO"); }

            if (i.Count == 0) { i.Add(""); }
            return i;
        }
    }
}
