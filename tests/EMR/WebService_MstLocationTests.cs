/*
 * Tests the location master through the Clinic helpers. A ward with a unique name is created,
 * found by three list calls and single search, and deleted. After that it drops out of the list,
 * and a second delete reports not found.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstLocationTests
    {
        /// <summary>
        /// Sends every call in this class to the location service.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_MstLocation", method, f); }

        [Fact]
        public void Location_is_saved_searched_and_deleted()
        {
            string name = Api.Unique("Ward");
            string id = Clinic.Location(name);
            Assert.Contains(name, Post("GetAllLocationDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("SearchAllLocationDetailJSON", ("RequestID", Api.Admin), ("searchText", name), ("location_type", "Hospital")));
            Assert.Contains(name, Post("GetAllLocation_WardJSON", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", name), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteLocation", ("locationid", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(name, Post("GetAllLocationDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteLocation", ("locationid", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The no-rights role is refused with a view-permission message returned as the reply
            // itself.
            Assert.Equal("Error : You don't have permission to view this page.", Post("GetAllLocationDataJSON", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
