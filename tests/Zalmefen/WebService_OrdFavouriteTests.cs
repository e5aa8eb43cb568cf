/*
 * Tests the favourite service with a favourite that points at an item. The item is built from a
 * new group through the item and item group tests' Save methods. The lookup must return the item's
 * name.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_OrdFavouriteTests
    {
        static readonly string Svc = Zal.Svc("WebService_OrdFavourite");

        /// <summary>
        /// The type is "item" and item_id ties the favourite to the item, which is how GetFavourite
        /// can return the item's name. The date, mobile and url are fixed.
        /// </summary>
        static string Save(string id, string title, string item) => Api.Post(Svc, "SaveFavourite", ("favourite_id", id), ("date", "2024/5/1"),
            ("mobile", "M-1"), ("type", "item"), ("title", title), ("url", "http://x/1"), ("item_id", item), ("RequestID", Api.Admin));

        [Fact]
        public void Favourite_item_is_saved_found_with_its_name_and_deleted()
        {
            string group = Zal.Id(WebService_MstItemGroupTests.Save("", Api.Unique("IG")));
            string itemName = Api.Unique("Item");
            string item = Zal.Id(WebService_MstItemTests.Save("", itemName, group));
            string title = Api.Unique("Fav");
            string id = Zal.Id(Save("", title, item));
            Assert.Equal("Success~" + id, Save(id, title, item));
            // The item name is not sent in the favourite's own fields, so it must come from the
            // linked item.
            Assert.Equal(itemName, Zal.Field(Api.PostXml(Svc, "GetFavourite", ("favourite_id", id), ("RequestID", Api.Admin)), "ItemName"));
            // The JSON list also carries the item's name.
            Assert.Contains(itemName, Api.Post(Svc, "GetAllFavouriteJSON", ("RequestID", Api.Admin)));
            // The XML list carries the favourite's title.
            Assert.Contains(title, Api.PostXml(Svc, "GetAllFavourite", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteFavourite", ("favourite_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteFavourite", ("favourite_id", id), ("RequestID", Api.Admin)));
        }
    }
}
