/*
 * Checks the store web service. A store is created, renamed with the returned id, and read back,
 * including how its row and column places are stored. It is then listed, searched by code and
 * deleted twice. A second test covers a duplicate code, and the NoRights role on save and delete.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstStoreTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstStore.asmx";

        static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            // place_row "4" is numeric but place_column "x" is not. The read-back shows the column
            // stored as 0, with no error on save.
            return Api.Post(Svc, "SaveStore", ("Store_id", id), ("user_id", Api.Admin), ("Store_code", code), ("Store_name", name), ("place_row", "4"), ("place_column", "x"), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Store_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("SO");
            string id = Id(Save("", code, "Main"));
            // Only the name changes on update; the code is kept, and the duplicate rule does not
            // refuse the record's own code.
            Assert.Equal("Success~" + id, Save(id, code, "Branch"));
            var store = Api.PostXml(Svc, "GetStore", ("Store_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Branch", Field(store, "StoreName"));
            Assert.Equal(4m, decimal.Parse(Field(store, "PlaceRow")));
            Assert.Equal(0m, decimal.Parse(Field(store, "PlaceColumn")));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllStore", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllStoreJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteStore", ("Store_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteStore", ("Store_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("SO");
            Id(Save("", code, "Main"));
            Assert.Equal("Error~Duplicate Store Code", Save("", code, "Other"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("SO"), "X", NoRights));
            // A delete without rights answers through Api.Post with the same "Error~No Access."
            // text as save.
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteStore", ("Store_id", "x"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
