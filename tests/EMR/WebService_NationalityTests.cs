/*
 * Takes one nationality through save, read-back by id, two list reads, single search and delete. A
 * second test checks that a create is refused for the NoRights request id. Save fixes the user and
 * number fields, so only id, title and request id vary.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_NationalityTests
    {
        const string Svc = "WebService_Nationality";

        /// <summary>
        /// requestId defaults to the admin id, so only the refusal test passes a different one.
        /// </summary>
        static string Save(string id, string name, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveNationality", ("nationality_id", id), ("user_id", Api.Admin), ("nationality_title", name), ("nationality_no", "N1"), ("RequestID", requestId));
        }

        [Fact]
        public void Nationality_is_saved_found_and_deleted()
        {
            string name = Api.Unique("N");
            string id = Id(Save("", name));
            // GetNationality returns the saved nationality_title in its NationalityName field.
            Assert.Equal(name, Field(Svc, "GetNationality", "NationalityName", ("nationality_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllNationalityJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllNationalityDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // The delete succeeds once; repeating it with the same id must report the record as
            // missing.
            Assert.Equal("Success~", Post(Svc, "DeleteNationality", ("nationality_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteNationality", ("nationality_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // A create with the NoRights id must come back with the create-permission message.
            Assert.Equal("Error : You don't have permission to create this record.", Save("", Api.Unique("N"), NoRights));
        }
    }
}
