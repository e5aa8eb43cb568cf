/*
 * Saves a speciality under a unique title, finds it by listing and single search, then deletes it
 * and confirms it is gone.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_SpecialityTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_Speciality", method, f); }

        [Fact]
        public void Speciality_is_saved_in_its_group_and_deleted()
        {
            string title = Api.Unique("Cardio");
            string id = Clinic.Speciality(title);
            Assert.Contains(title, Post("GetAllSpecialityJSON", ("RequestID", Api.Admin)));
            // The single-match reply is "1~<id>".
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", title), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteSpeciality", ("special_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(title, Post("GetAllSpecialityJSON", ("RequestID", Api.Admin)));
            // The speciality is already deleted, so this call gives the not-found error.
            Assert.Equal("Error~We can't find", Post("DeleteSpeciality", ("special_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
