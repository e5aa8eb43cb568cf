/*
 * Tests the item group master. A top-level Non-Stock drug group with a unique name is saved and
 * read, then found through three list calls and single search. It is deleted twice, and a user
 * without rights is refused on save.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstItemGroupTests
    {
        const string Svc = "WebService_MstItemGroup";

        /// <summary>
        /// Saves a parent group with no parent, sequence 1, the Non-Stock stock type and the Drug
        /// group type. An empty id creates a new group.
        /// </summary>
        public static string Save(string id, string name, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveItemGroup", ("itemgp_id", id), ("itemgp_name", name), ("remark", "r"), ("parent_id", ""), ("is_parent", "true"),
                ("seq", "1"), ("stock_type", "Non-Stock"), ("itemgroup_type", "Drug"), ("user_id", Api.Admin), ("RequestID", requestId));
        }

        [Fact]
        public void Item_group_is_saved_found_and_deleted()
        {
            string name = Api.Unique("G");
            string id = Id(Save("", name));
            Assert.Equal(name, Field(Svc, "GetItemGroup", "ItemGroupName", ("itemgp_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Non-Stock", Field(Svc, "GetItemGroup", "StockType", ("itemgp_id", id), ("RequestID", Api.Admin)));
            // The regex checks that the group's id and a StockType of Non-Stock sit in the same
            // JSON object, since no closing brace may come between them.
            Assert.Matches(id + "\"[^}]*\"StockType\":\"Non-Stock\"", Post(Svc, "GetAllItemGroupDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllItemGroupDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllGroupDataJSON", ("RequestID", Api.Admin), ("searchText", name)));
            // With search_all set, the list is asked for with every date field empty.
            Assert.Contains(id, Post(Svc, "GetAllItemGroupJSON", ("RequestID", Api.Admin), ("from_date", ""), ("to_date", ""), ("search_date", ""), ("search_period", ""), ("search_all", "true")));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteItemGroup", ("itemgp_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteItemGroup", ("itemgp_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error : You don't have permission to create this record.", Save("", name, NoRights));
        }
    }
}
