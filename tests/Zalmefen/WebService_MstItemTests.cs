/*
 * Tests the item service with an item that belongs to a freshly created group. It checks that a
 * repeated name is rejected, that an update changes the price, and that the item's group name
 * comes back with the item. Save is public and static so the favourite, order and invoice tests
 * can create items through it.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstItemTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstItem");

        /// <summary>
        /// The search code is "SC-" followed by the item name, so the single search further down
        /// can find the item by code. The unit and sequence are fixed, and the price defaults to
        /// "1500".
        /// </summary>
        public static string Save(string id, string name, string group, string price = "1500") => Api.Post(Svc, "SaveItem", ("Item_id", id),
            ("user_id", Api.Admin), ("Item_name", name), ("unit", "2"), ("price", price), ("ItemGroup_id", group), ("seq", "1"),
            ("search_code", "SC-" + name), ("note", ""), ("joint_key", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Item_is_saved_with_its_group_found_and_deleted()
        {
            string group = Zal.Id(WebService_MstItemGroupTests.Save("", Api.Unique("IG")));
            string name = Api.Unique("Item");
            string id = Zal.Id(Save("", name, group));
            // Unlike customers and sale persons, a second new item with the same name is not
            // numbered. It is rejected with this fixed error text.
            Assert.Equal("Error~Duplicate Item Name", Save("", name, group));
            Assert.Equal("Success~" + id, Save(id, name, group, "2500.50"));
            var item = Api.PostXml(Svc, "GetItem", ("Item_id", id), ("RequestID", Api.Admin));
            // The price is sent as "2500.50" and is expected back with exactly two decimals.
            Assert.Equal("2500.50", Zal.Field(item, "Price"));
            // The group name is "Group " followed by the Api.Unique value made with prefix "IG",
            // so only that prefix is compared.
            Assert.StartsWith("Group IG", Zal.Field(item, "ItemGroupName"));
            Assert.Contains(name, Api.Post(Svc, "GetAllItemJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllItem", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", "SC-" + name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteItem", ("Item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteItem", ("Item_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
