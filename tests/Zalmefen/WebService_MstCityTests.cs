/*
 * Tests the city master web service, including the refusal of a duplicate code and how a note of
 * undefined is stored.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstCityTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstCity");

        /// <summary>
        /// The city name is built from the code, so the list checks can search for the code.
        /// </summary>
        static string Save(string id, string code, string note) => Api.Post(Svc, "SaveCity", ("City_id", id), ("user_id", Api.Admin),
            ("City_code", code), ("City_name", "City " + code), ("note", note), ("RequestID", Api.Admin));

        [Fact]
        public void City_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("CT");
            string id = Zal.Id(Save("", code, "first"));
            Assert.Equal("Error~Duplicate City Code", Save("", code, "x"));
            // Saving undefined as the note succeeds, and the read below shows the note stored as
            // empty.
            Assert.Equal("Success~" + id, Save(id, code, "undefined"));
            Assert.Equal("", Zal.Field(Api.PostXml(Svc, "GetCity", ("City_id", id), ("RequestID", Api.Admin)), "Note"));
            Assert.Contains(code, Api.Post(Svc, "GetAllCityJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllCity", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCity", ("City_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCity", ("City_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
