/*
 * Finds the hospital location of the station the requesting user is assigned to. It first checks
 * that the user holds "delete" access on the EMR program, then returns the location and station
 * IDs and names as a "~"-separated string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using BRARETRO.Modules.EMR.LINQs;
using BRARETRO.Controllers;

namespace BRARETRO.Modules.EMR.Controllers {
    public class Controller_EMRLocationAccess {
        private static String AccessProgramCode = "EMR";

        public static String Searching_User_LocationAccess(String RequestID) {
            LINQ_EMRDataContext dob = new LINQ_EMRDataContext();

            try
            {

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode,
                    RequestID,
                     "delete")) throw new Exception("No Access.");

                EMR_StationUserView station_user;
                // RequestID is compared with UserID, so it serves as the user's ID. The first
                // active assignment is used.
                station_user = dob.EMR_StationUserViews.Where(c => c.Active == true &&
                                         c.UserID == RequestID).FirstOrDefault();
                if (station_user != null)
                {

                    EMR_StationLocationView location;
                    location = dob.EMR_StationLocationViews.Where(c => c.Active == true &&
                                                                 c.StationID == station_user.StationID &&
                                                                 c.LocationType == "Hospital").FirstOrDefault();


                    if (location != null)
                    {
                        // Format: Success~LocationID~LocationName~StationID~StationName.
                        return "Success~" + location.LocationID + "~" + location.LocationName + "~" + location.StationID + "~" + location.StationName;
                    }

                }

                // Reached when the user has no active station or the station has no active
                // Hospital location. A failed access check instead yields "Error~No Access."
                // through the catch.
                return "Error~No Access";

            }
            catch (Exception ex)
            {
                return "Error~" + ex.Message;
            }
        }
    }
}
