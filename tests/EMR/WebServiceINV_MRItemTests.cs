/*
 * Checks one requested line end to end: an MR and an item are made through the Stock helpers, a
 * line of quantity 15 is saved against them, read back from the MR's listing with its item and
 * quantity, and deleted.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebServiceINV_MRItemTests
    {
        const string Ws = "WebServiceINV_MRItem";

        [Fact]
        public void Requested_items_are_listed_and_deleted()
        {
            string mr = Id(SaveMR(Api.Unique("ST"))), item = Item();
            string line = Id(SaveMRItem(mr, item, "15"));
            var row = Json(Post(Ws, "GetAllMRItemDataJSON", ("mr_id", mr)))[0];
            Assert.Equal(item, row.GetProperty("ItemID").GetString());
            Assert.Equal(15m, row.GetProperty("RequestQty").GetDecimal());
            Assert.Equal("Success~", Post(Ws, "DeleteMRItem", ("mritem_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Repeating the same delete must fail, and afterwards the MR lists no rows at all.
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteMRItem", ("mritem_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal(0, Json(Post(Ws, "GetAllMRItemDataJSON", ("mr_id", mr))).GetArrayLength());
        }
    }
}
