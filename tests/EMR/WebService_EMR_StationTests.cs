/*
 * Drives the station service through the Clinic helpers. One fact saves a station, finds it
 * through each search and listing, and deletes it. Another checks that a repeated name gets a
 * numbered suffix. The third checks the permission messages for a user with no rights.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_StationTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_Station", method, f); }

        [Fact]
        public void Station_is_saved_listed_found_and_deleted()
        {
            string name = Api.Unique("Clinic");
            // Clinic.Station is called without a type here, and the station comes back with clinic
            // type Capitation.
            string id = Clinic.Id(Clinic.Station(name));
            Assert.Contains(name, Post("GetAllStationJSON", ("RequestID", Api.Admin)));
            Assert.Contains("\"ClinicTypeName\": \"Capitation\"", Post("GetStationJsonData", ("station_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // A Capitation station appears in the FFS search and does not appear in the MMU
            // search.
            Assert.Contains(id, Post("SearchAllStationDetailJSON_FFS", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.DoesNotContain(id, Post("SearchAllStationDetailJSON_MMU", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Contains(name, Post("GetAllStationJSONBySearch", ("RequestID", Api.Admin), ("Search", "MM~total")));

            Assert.Equal("Success~", Post("DeleteStation", ("station_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(name, Post("GetAllStationJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteStation", ("station_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_second_station_of_the_same_name_is_numbered()
        {
            string name = Api.Unique("Clinic");
            Clinic.Id(Clinic.Station(name));
            string second = Clinic.Id(Clinic.Station(name));
            // Saving a second station with the same name stores it as the name followed by "(1)".
            Assert.Contains("\"StationName\": \"" + name + "(1)\"", Post("GetStationJsonData", ("station_id", second), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            string user = Clinic.User("ROLE-NONE");
            // These refusals use the form "Error : …", not the "Error~" replies used elsewhere.
            // Each action has its own wording.
            Assert.Equal("Error : You don't have permission to create this record.", Clinic.Station(Api.Unique("Clinic"), "Capitation", user));
            Assert.Equal("Error : You don't have permission to view this record.", Post("GetAllStationJSON", ("RequestID", user)));
            Assert.Equal("Error : You don't have permission to delete this record.", Post("DeleteStation", ("station_id", "x"), ("user_id", user), ("RequestID", user)));
        }
    }
}
