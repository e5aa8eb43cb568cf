/*
 * Saves a unit under a new item with a unique label, reads it back four ways, and deletes it,
 * checking the not-found and permission answers after the delete.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRItemUOMTests
    {
        const string Svc = "WebService_EMRItemUOM";

        [Fact]
        public void Unit_is_saved_found_and_deleted()
        {
            string item = Item(Api.Unique("Item"));
            string label = Api.Unique("Tab");
            string id = Unit(item, label);
            Assert.Equal(label, Field(Svc, "GetUOM", "UomLabel", ("uom_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllUOMDataJSON", ("item_id", item)));
            Assert.Contains(id, Api.PostXml("/Modules/EMR/WebServices/" + Svc + ".asmx", "GetAllUOM", ("item_id", item)).ToString());
            // The unique label makes the search match one record, answered as "1~" and the unit
            // id.
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", label), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteUOM", ("uom_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteUOM", ("uom_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A request id without rights gets the permission error, even though the record was
            // already deleted.
            Assert.Equal("Error : You don't have permission to delete this record", Post(Svc, "DeleteUOM", ("uom_id", id), ("user_id", Api.Admin), ("RequestID", NoRights)));
        }
    }
}
