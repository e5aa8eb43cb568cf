/*
 * Tests the item group service by creating, reading, updating, searching and deleting one group.
 * Save is public and static because the item, favourite and order tests call it to get a group id.
 * The group name is always "Group " followed by the code.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstItemGroupTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstItemGroup");

        public static string Save(string id, string code, string seq = "3") => Api.Post(Svc, "SaveItemGroup", ("group_id", id), ("group_code", code),
            ("group_name", "Group " + code), ("group_seq", seq), ("note", "note"), ("RequestID", Api.Admin));

        [Fact]
        public void Item_group_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("IG");
            string id = Zal.Id(Save("", code));
            // The update sends a sequence that is not a number. The update still succeeds, and the
            // next line expects the stored sequence to read back as "0".
            Assert.Equal("Success~" + id, Save(id, code, "not a number"));
            Assert.Equal("0", Zal.Field(Api.PostXml(Svc, "GetItemGroup", ("group_id", id), ("RequestID", Api.Admin)), "ItemGroupSeq"));
            Assert.Contains(code, Api.Post(Svc, "GetAllItemGroupJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteItemGroup", ("group_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteItemGroup", ("group_id", id), ("RequestID", Api.Admin)));
        }
    }
}
