/*
 * Checks the item master service on an item made by the shared Item helper. The item is read back,
 * found by single search, listed through one XML read and two JSON reads, and then given an FDA
 * number that GetItem returns as ShortCode. A second test expects the NoRights request id to be
 * refused a delete.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Mst_ItemTests
    {
        const string Svc = "WebService_Mst_Item";

        [Fact]
        public void Item_is_saved_found_and_listed()
        {
            string name = Api.Unique("Item");
            string id = Item(name);
            Assert.Equal(name, Field(Svc, "GetItem", "ItemName", ("item_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // GetAllItem answers in XML, so it is called through PostXml with the full asmx path
            // and the result is searched as text.
            Assert.Contains(id, Api.PostXml("/Modules/EMR/WebServices/" + Svc + ".asmx", "GetAllItem", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(id, Post(Svc, "GetAllItemDataJSONWihoutExpire", ("RequestID", Api.Admin), ("search_text", name), ("item_group_type", "")));
            Assert.Contains(id, Post(Svc, "GetAllItemJSON_forAutoComplete", ("RequestID", Api.Admin)));
            // UpdateFDANo stores the value in the field that GetItem reports as ShortCode, which
            // the next line reads back.
            Assert.Equal("Success~", Post(Svc, "UpdateFDANo", ("item_id", id), ("shortcode", "FDA-" + name), ("RequestID", Api.Admin)));
            Assert.Equal("FDA-" + name, Field(Svc, "GetItem", "ShortCode", ("item_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // The item id "x" names no record, yet the permission message is what comes back.
            Assert.Equal("Error : You don't have permission to delete this record", Post(Svc, "DeleteItem", ("item_id", "x"), ("user_id", Api.Admin), ("RequestID", NoRights)));
        }
    }
}
