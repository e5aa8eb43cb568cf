/*
 * Checks the country web service in two tests. The first is a full create, update, read, list,
 * search and delete round. The second covers a refused duplicate code, and refused saves and reads
 * for the NoRights role. Codes come from Api.Unique with a prefix; the duplicate test relies on a
 * fresh code being accepted once and refused the second time.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstCountryTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstCountry.asmx";

        /// <summary>
        /// Public so the stage tests can create a country to attach a stage to. user_id is always
        /// the admin; only RequestID follows requestId.
        /// </summary>
        public static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveCountry", ("Country_id", id), ("user_id", Api.Admin), ("Country_code", code), ("Country_name", name), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Country_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("CO");
            string id = Id(Save("", code, "Myanmar"));
            Assert.Equal("Success~" + id, Save(id, code, "Thailand"));
            Assert.Equal("Thailand", Field(Api.PostXml(Svc, "GetCountry", ("Country_id", id), ("RequestID", Api.Admin)), "CountryName"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllCountry", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllCountryJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCountry", ("Country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCountry", ("Country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("CO");
            // Only the existence of this first record matters, so its id is discarded.
            Id(Save("", code, "Myanmar"));
            Assert.Equal("Error~Duplicate Country Code", Save("", code, "Other"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("CO"), "X", NoRights));
            // A read without rights goes through Api.PostFailing, and its answer is checked only
            // for the "No Access." text.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetCountry", ("Country_id", "x"), ("RequestID", NoRights)));
        }
    }
}
