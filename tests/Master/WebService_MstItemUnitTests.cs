/*
 * Checks the item unit web service, whose units belong to an item created through the item tests'
 * helper. The first test saves a unit, updates its default flag and reads it back with the item's
 * name. It then confirms the JSON list is filtered by item id, searches by unit code and deletes
 * the unit. The second test covers a duplicate unit code, an empty default flag and the NoRights
 * role.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstItemUnitTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstItemUnit.asmx";

        static string Save(string id, string itemId, string code, string isDefault = "true", string requestId = Api.Admin)
        {
            // Quantity 12 and price 2500 are fixed. is_default_unit is sent as the text "true" or
            // "false".
            return Api.Post(Svc, "SaveItemUnit", ("unit_id", id), ("user_id", Api.Admin), ("item_id", itemId), ("unit_code", code), ("unit_des", "Box"),
                ("unit_qty", "12"), ("unit_price", "2500"), ("is_default_unit", isDefault), ("remark", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Unit_is_saved_for_an_item_found_listed_by_item_and_deleted()
        {
            string itemName = Api.Unique("Item");
            string item = Id(WebService_MstItemTests.Save("", itemName, ""));
            string code = Api.Unique("UN");
            string id = Id(Save("", item, code));
            Assert.Equal("Success~" + id, Save(id, item, code, "false"));
            var unit = Api.PostXml(Svc, "GetItemUnit", ("unit_id", id), ("RequestID", Api.Admin));
            Assert.Equal(itemName, Field(unit, "ItemName"));
            Assert.Equal("false", Field(unit, "DefaultUnit"));
            Assert.Equal(12m, decimal.Parse(Field(unit, "UnitQty")));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllItemUnit", ("RequestID", Api.Admin)).ToString());
            // The JSON list is filtered by item_id: the new code shows for its own item and not
            // for an id that matches no item.
            Assert.Contains(code, Api.Post(Svc, "GetAllItemUnitJSON", ("RequestID", Api.Admin), ("item_id", item)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllItemUnitJSON", ("RequestID", Api.Admin), ("item_id", "other-item")));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteItemUnit", ("unit_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteItemUnit", ("unit_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_a_bad_flag_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("UN");
            // An empty item id is accepted, so these units need no item to exist.
            Id(Save("", "", code));
            Assert.Equal("Error~Duplicate Unit Code", Save("", "", code));
            // An empty default flag is refused. Only the "Error~" prefix is checked.
            Assert.StartsWith("Error~", Save("", "", Api.Unique("UN"), ""));
            Assert.Equal("Error~No Access.", Save("", "", Api.Unique("UN"), "true", NoRights));
            // A delete without rights goes through Api.PostFailing and is checked only for the "No
            // Access." text.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "DeleteItemUnit", ("unit_id", "x"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
