/*
 * Tests the country master. A country whose name doubles as its code is saved, read, listed,
 * searched and found by single search. A second one of the same name gets '(1)' appended, and the
 * first is deleted twice. A user without rights gets the full permission message on save.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstItemCountryTests
    {
        const string Svc = "WebService_MstItemCountry";

        /// <summary>
        /// An empty id creates a record, and requestId sets whose rights are checked.
        /// </summary>
        static string Save(string id, string name, string code, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveCountry", ("country_id", id), ("user_id", Api.Admin), ("country_title", name), ("remark", "r"), ("code", code), ("RequestID", requestId));
        }

        [Fact]
        public void Country_is_saved_found_and_deleted()
        {
            string name = Api.Unique("Land");
            string id = Id(Save("", name, name));
            Assert.Equal(name, Field(Svc, "GetCountry", "CountryName", ("country_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllCountryJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllCountryDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // a second country of the same name gets the name numbered
            string twin = Id(Save("", name, name));
            Assert.Equal(name + "(1)", Field(Svc, "GetCountry", "CountryName", ("country_id", twin), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteCountry", ("country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteCountry", ("country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Unlike the allergy services, this one refuses with the full 'You don't have
            // permission to create' text.
            Assert.Equal("Error : You don't have permission to create this record.", Save("", name, name, NoRights));
        }
    }
}
