/*
 * Links a new station to a new location and an admin-role user to that station, then checks that
 * the user's location search starts with that location while a ROLE-NONE user is refused.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRLocationAccessTests
    {
        [Fact]
        public void A_user_reaches_the_locations_of_the_stations_he_works_at()
        {
            string station = Clinic.Id(Clinic.Station(Api.Unique("Clinic"))), location = Clinic.Location(Api.Unique("Ward"));
            string user = Clinic.User("ROLE-ADMIN");
            Clinic.Id(Clinic.Post("WebService_EMR_StationRelation", "SaveStationLocation", ("stationlocation_id", ""), ("user_id", Api.Admin), ("station_id", station),
                ("location_id", location), ("isStockInOutwareHouse", "true"), ("RequestID", Api.Admin)));
            Clinic.Id(Clinic.Post("WebService_EMR_StationRelation", "SaveStationUser", ("stationuser_id", ""), ("station_id", station), ("user_id", user), ("RequestID", Api.Admin)));

            // Only the prefix is checked: "Success~", the linked location, then another "~" before
            // whatever follows.
            Assert.StartsWith("Success~" + location + "~", Clinic.Post("WebService_EMRLocationAccess", "Searching_User_LocationAccess", ("RequestID", user)));
            Assert.Equal("Error~No Access.", Clinic.Post("WebService_EMRLocationAccess", "Searching_User_LocationAccess", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
