/*
 * Shows that saving a clinic type name a second time stores the copy with a (1) suffix instead of
 * refusing it. The test then deletes that copy, checks it is gone from the list, and checks that a
 * role with no rights cannot view the list.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_ClinicTypeTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("Webservice_ClinicType", method, f); }

        [Fact]
        public void Clinic_type_is_saved_numbered_on_a_repeated_name_and_deleted()
        {
            string name = Api.Unique("Type");
            string id = Clinic.SaveClinicType(name);
            string again = Clinic.SaveClinicType(name);
            // The second save of name N is listed as N(1), and a single search on N(1) returns the
            // second id.
            Assert.Contains("\"ClinicTypeName\":\"" + name + "(1)\"", Post("GetAllClinicTypeJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("GetAllClinicTypeWithoutCapJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + again, Post("do_single_search", ("search_text", name + "(1)"), ("RequestID", Api.Admin)));

            // DeleteClinicType takes the record id in its country_id field.
            Assert.Equal("Success~", Post("DeleteClinicType", ("country_id", again), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(name + "(1)", Post("GetAllClinicTypeJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteClinicType", ("country_id", again), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error : You don't have permission to view this record.", Post("GetAllClinicTypeJSON", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
