/*
 * Tests the brand web service. Duplicate codes are refused, and update, read, list, search and
 * delete are checked. After the delete, the test confirms the brand is no longer found and that
 * saving to an unknown id fails.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstBrandTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstBrand");

        static string Save(string id, string code, string name) => Api.Post(Svc, "SaveBrand", ("Brand_id", id), ("user_id", Api.Admin),
            ("Brand_code", code), ("Brand_name", name), ("description", "desc"), ("RequestID", Api.Admin));

        [Fact]
        public void Brand_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("BR");
            string id = Zal.Id(Save("", code, "First"));
            // The same code with an empty id is a second create, and the service refuses it.
            Assert.Equal("Error~Duplicate Brand Code", Save("", code, "Other"));
            Assert.Equal("Success~" + id, Save(id, code, "Second"));
            Assert.Equal("Second", Zal.Field(Api.PostXml(Svc, "GetBrand", ("Brand_id", id), ("RequestID", Api.Admin)), "BrandName"));
            Assert.Contains(code, Api.Post(Svc, "GetAllBrandJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllBrand", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Once the brand is deleted, a search on its code reports a count of zero.
            Assert.Equal("0~Found 0 record(s).", Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // An unknown id is refused even though the code is now free again.
            Assert.Equal("Error~System cannot find the record", Save("no-such-brand", code, "X"));
        }
    }
}
