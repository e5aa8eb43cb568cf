/*
 * Tests the country master web service: the full life cycle as admin, and refusal of every kind of
 * call for a user without master rights. Save takes an optional caller id so that one helper
 * serves both tests.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstCountryTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstCountry");

        static string Save(string id, string code, string name, string requestId = Api.Admin) => Api.Post(Svc, "SaveCountry", ("Country_id", id),
            ("user_id", Api.Admin), ("Country_code", code), ("Country_name", name), ("description", "desc"), ("RequestID", requestId));

        [Fact]
        public void Country_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("CN");
            string id = Zal.Id(Save("", code, "First"));
            // A second create with the same code is refused. The update that follows keeps the
            // code and succeeds.
            Assert.Equal("Error~Duplicate Country Code", Save("", code, "Other"));
            Assert.Equal("Success~" + id, Save(id, code, "Second"));
            Assert.Equal("Second", Zal.Field(Api.PostXml(Svc, "GetCountry", ("Country_id", id), ("RequestID", Api.Admin)), "CountryName"));
            Assert.Contains(code, Api.Post(Svc, "GetAllCountryJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllCountry", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCountry", ("Country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCountry", ("Country_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_master_rights_is_refused()
        {
            string user = Zal.NoRightsUser();
            // A record is made as admin first, so the update, delete and read refusals act on a
            // real id.
            string id = Zal.Id(Save("", Api.Unique("CN"), "Kept"));
            // Each refusal message names its action: create, update, delete or view.
            Assert.Equal("Error : You don't have permission to create this page.", Save("", Api.Unique("CN"), "X", user));
            Assert.Equal("Error : You don't have permission to update this page.", Save(id, "X", "X", user));
            Assert.Equal("Error : You don't have permission to delete this page.", Api.Post(Svc, "DeleteCountry", ("Country_id", id), ("user_id", user), ("RequestID", user)));
            Assert.Equal("Error : You don't have permission to view this page.", Api.Post(Svc, "GetAllCountryJSON", ("RequestID", user)));
            // Search refuses with "record" in its message, where the other calls say "page".
            Assert.Equal("Error : You don't have permission to view this record.", Api.Post(Svc, "do_single_search", ("search_text", "X"), ("RequestID", user)));
            // GetCountry refuses by failing the call, so PostFailing returns the error text.
            Assert.Contains("permission to view this page.", Api.PostFailing(Svc, "GetCountry", ("Country_id", id), ("RequestID", user)));
        }
    }
}
