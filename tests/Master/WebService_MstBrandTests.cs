/*
 * Checks the brand master service at its full asmx path. One test creates a brand, saves it again
 * under the same id with a new name, reads it back from XML, lists it, searches for it and deletes
 * it. A second test covers a duplicate code and a role with no rights. Field from MasterTestData
 * picks one named child out of the XML record that GetBrand returns.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstBrandTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstBrand.asmx";

        /// <summary>
        /// requestId defaults to the admin id, while user_id is always the admin.
        /// </summary>
        static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveBrand", ("Brand_id", id), ("user_id", Api.Admin), ("Brand_code", code), ("Brand_name", name), ("description", "note"), ("RequestID", requestId));
        }

        [Fact]
        public void Brand_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("BR");
            string id = Id(Save("", code, "First"));
            // Saving with an existing id updates that brand, and the reply repeats the same id
            // after Success~.
            Assert.Equal("Success~" + id, Save(id, code, "Second"));
            // The new name replaces the old one in the BrandName field.
            Assert.Equal("Second", Field(Api.PostXml(Svc, "GetBrand", ("Brand_id", id), ("RequestID", Api.Admin)), "BrandName"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllBrand", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllBrandJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteBrand", ("Brand_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("BR");
            Id(Save("", code, "First"));
            // A new brand with a code already in use is refused, whatever name it has.
            Assert.Equal("Error~Duplicate Brand Code", Save("", code, "Other"));
            // Without rights, SaveBrand returns an Error~ string, while GetAllBrandJSON fails
            // outright and is read through PostFailing.
            Assert.Equal("Error~No Access.", Save("", Api.Unique("BR"), "X", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllBrandJSON", ("RequestID", NoRights)));
        }
    }
}
