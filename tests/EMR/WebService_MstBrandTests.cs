/*
 * Tests the brand master, where the code is the repeated key. A brand is saved, resaved under its
 * id, read, listed and found by code. A second brand with the same code gets '(1)' appended to the
 * code, and the first is deleted twice. A user without rights is refused both on save and on
 * listing.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstBrandTests
    {
        const string Svc = "WebService_MstBrand";

        /// <summary>
        /// An empty id creates a brand, and the name is always derived from the code.
        /// </summary>
        static string Save(string id, string code, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveBrand", ("Brand_id", id), ("user_id", Api.Admin), ("Brand_code", code), ("Brand_name", "Brand " + code), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Brand_is_saved_found_and_deleted()
        {
            string code = Api.Unique("B");
            string id = Id(Save("", code));
            // Saving an existing id returns success with that same id.
            Assert.Equal("Success~" + id, Save(id, code));
            Assert.Equal("Brand " + code, Field(Svc, "GetBrand", "BrandName", ("Brand_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(code, Post(Svc, "GetAllBrandJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // a second brand of the same code gets the code numbered
            string twin = Id(Save("", code));
            Assert.Equal(code + "(1)", Field(Svc, "GetBrand", "BrandCode", ("Brand_id", twin), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("B"), NoRights));
            // Listing without rights does not return a normal reply, so the failing-call helper is
            // used to read the message.
            Assert.Contains("No Access.", Failing(Svc, "GetAllBrandJSON", ("RequestID", NoRights)));
        }
    }
}
