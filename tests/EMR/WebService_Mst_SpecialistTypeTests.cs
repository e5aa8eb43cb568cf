/*
 * Runs one specialist type through save, both list reads, single search and delete, using a local
 * Post wrapper that fixes the service name for Clinic.Post. The test then checks that a role with
 * no rights is refused a view of the list.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Mst_SpecialistTypeTests
    {
        /// <summary>
        /// Binds the service name once, so each call passes only the method and its fields.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_Mst_SpecialistType", method, f); }

        [Fact]
        public void Specialist_type_is_saved_searched_and_deleted()
        {
            string name = Api.Unique("Surgeon");
            // An empty specialisttype_id asks for a new record; the reply goes to Clinic.Id to get
            // the id that the rest of the test uses.
            string id = Clinic.Id(Post("SaveSpecialistType", ("specialisttype_id", ""), ("user_id", Api.Admin), ("specialisttype_name", name),
                ("specialisttype_no", "S1"), ("isdoctor", "true"), ("isNurse", "false"), ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("GetAllSpecialistTypeJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("SearchAllSpecialistTypeDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", name), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteSpecialistType", ("specialisttype_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After the delete the name must be gone from the list, not only reported as deleted.
            Assert.DoesNotContain(name, Post("GetAllSpecialistTypeJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteSpecialistType", ("specialisttype_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The request id that Clinic.User gives for ROLE-NONE must get the view-permission
            // error.
            Assert.Equal("Error : You don't have permission to view this record.", Post("GetAllSpecialistTypeJSON", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
