/*
 * Checks the item group web service. A group is created, updated with a new name and sequence,
 * read back, listed, searched by code and deleted twice. A second test covers a duplicate code, a
 * non-numeric sequence and the NoRights role.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstItemGroupTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstItemGroup.asmx";

        /// <summary>
        /// Public so the item tests can create a group for an item. seq defaults to "1" and is sent
        /// as text.
        /// </summary>
        public static string Save(string id, string code, string name, string seq = "1", string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveItemGroup", ("ItemGroup_id", id), ("user_id", Api.Admin), ("ItemGroup_code", code), ("ItemGroup_name", name), ("seq", seq), ("note", "n"), ("RequestID", requestId));
        }

        [Fact]
        public void Item_group_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("IG");
            string id = Id(Save("", code, "Drinks"));
            // The update changes both name and sequence while keeping the code, which the
            // duplicate rule does not refuse for the same record.
            Assert.Equal("Success~" + id, Save(id, code, "Food", "7"));
            var group = Api.PostXml(Svc, "GetItemGroup", ("ItemGroup_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Food", Field(group, "ItemGroupName"));
            Assert.Equal("7", Field(group, "ItemGroupSeq"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllItemGroup", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllItemGroupJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteItemGroup", ("ItemGroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteItemGroup", ("ItemGroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_a_bad_sequence_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("IG");
            Id(Save("", code, "Drinks"));
            Assert.Equal("Error~Duplicate ItemGroup Code", Save("", code, "Other"));
            // A non-numeric sequence is refused here, whereas the item service stores a
            // non-numeric price as 0. Only the "Error~" prefix is checked.
            Assert.StartsWith("Error~", Save("", Api.Unique("IG"), "Other", "abc"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("IG"), "X", "1", NoRights));
        }
    }
}
