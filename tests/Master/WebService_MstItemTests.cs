/*
 * Checks the item web service against an item group created through the group tests' helper. The
 * first test saves an item, updates it with a non-numeric price, and reads back how unit, seq and
 * price were stored. It then lists the item, finds it by its search code and deletes it. The
 * second test covers a duplicate name and the NoRights role on save and search.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstItemTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstItem.asmx";

        public static string Save(string id, string name, string groupId, string price = "1500.5", string requestId = Api.Admin)
        {
            // unit is always "3" and seq is empty. search_code is "SC" plus the name, and the
            // search step relies on that.
            return Api.Post(Svc, "SaveItem", ("Item_id", id), ("user_id", Api.Admin), ("Item_name", name), ("unit", "3"), ("price", price), ("ItemGroup_id", groupId),
                ("seq", ""), ("search_code", "SC" + name), ("note", ""), ("joint_key", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Item_is_saved_with_its_group_found_updated_and_deleted()
        {
            string groupCode = Api.Unique("IG");
            string group = Id(WebService_MstItemGroupTests.Save("", groupCode, "Group " + groupCode));
            string name = Api.Unique("Item");
            string id = Id(Save("", name, group));
            // The update sends price "abc" and still succeeds. The read-back shows it stored as 0,
            // and the empty seq as "0".
            Assert.Equal("Success~" + id, Save(id, name, group, "abc"));
            var item = Api.PostXml(Svc, "GetItem", ("Item_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Group " + groupCode, Field(item, "ItemGroupName"));
            Assert.Equal("0", Field(item, "Seq"));
            Assert.Equal("3", Field(item, "Unit"));
            Assert.Equal(0m, decimal.Parse(Field(item, "Price")));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllItem", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("Group " + groupCode, Api.Post(Svc, "GetAllItemJSON", ("RequestID", Api.Admin)));
            // The search text is the search code, not the name, and it still finds exactly one
            // item.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", "SC" + name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteItem", ("Item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteItem", ("Item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_name_and_a_role_without_rights_are_refused()
        {
            string name = Api.Unique("Item");
            // An empty group id is accepted for a new item, and a second item with the same name
            // is refused.
            Id(Save("", name, ""));
            Assert.Equal("Error~Duplicate Item Name", Save("", name, ""));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("Item"), "", "1", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "do_single_search", ("search_text", name), ("RequestID", NoRights)));
        }
    }
}
