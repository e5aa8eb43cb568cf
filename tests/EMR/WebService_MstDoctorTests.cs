/*
 * Tests the doctor master through the Clinic helpers. A doctor with a unique name is created,
 * listed, found by single search and deleted. After that the list no longer holds the doctor, and
 * a second delete reports not found.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstDoctorTests
    {
        /// <summary>
        /// Routes every call in this class to the doctor service.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_MstDoctor", method, f); }

        [Fact]
        public void Doctor_is_saved_searched_and_deleted()
        {
            string name = Api.Unique("Dr");
            string id = Clinic.Doctor(name);
            Assert.Contains(name, Post("GetAllDoctorDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", name), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteDoctor", ("doctor_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(name, Post("GetAllDoctorDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteDoctor", ("doctor_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The no-rights role's list call does not return a normal reply, so the failing-call
            // helper reads the No Access message.
            Assert.Contains("No Access.", Api.PostFailing(Clinic.Svc + "WebService_MstDoctor.asmx", "GetAllDoctorJSON", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
