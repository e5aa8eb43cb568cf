/*
 * Covers the generic master-data service. A uniquely named record is saved, read back by name, and
 * found in the full list, the detail search, the autocomplete search and the single search, then
 * deleted twice. A second test checks that a role without rights is refused both creating and
 * listing. All calls share the Post and Field helpers, with Svc as the service.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_GenericTests
    {
        const string Svc = "WebService_EMR_Generic";

        static string Save(string id, string name, string requestId = Api.Admin)
        {
            // desc is fixed. Only the name varies, so each run creates a distinct record.
            return Post(Svc, "SaveGeneric", ("generic_id", id), ("user_id", Api.Admin), ("generic_name", name), ("desc", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Generic_is_saved_found_and_deleted()
        {
            string name = Api.Unique("G");
            string id = Id(Save("", name));
            Assert.Equal(name, Field(Svc, "GetGeneric", "GenericName", ("generic_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetGenericJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchGenericDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            // The autocomplete search takes the same searchText as the detail search and must also
            // include the new id.
            Assert.Contains(id, Post(Svc, "GetAllGenericDetailJSONAutoComplete", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteGeneric", ("generic_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting again must fail, which proves that the first delete removed the row.
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteGeneric", ("generic_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error : You don't have permission to create this record.", Save("", Api.Unique("G"), NoRights));
            // Listing is refused with the view wording, while creating is refused with the create
            // wording.
            Assert.Equal("Error : You don't have permission to view this record.", Post(Svc, "GetGenericJSON", ("RequestID", NoRights)));
        }
    }
}
