/*
 * Tests location-move lines. A line is saved on a new move between two fresh locations, and saving
 * again with its id changes the quantity. The line is read back and deleted, and a second deletion
 * is refused. SaveItem is public so the move and stock-balance tests can add lines.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVLocationMoveItemTests
    {
        const string Ws = "WebService_INVLocationMoveItem";

        /// <summary>
        /// An empty id creates a line. Passing the line id updates it, and the reply is "Success~"
        /// followed by that id.
        /// </summary>
        public static string SaveItem(string move, string item, string qty, string id = "")
        {
            return Post(Ws, "SaveLocationMoveItem", ("stockMove_item_id", id), ("user_id", Api.Admin), ("locationMove_id", move), ("generic_id", ""), ("item_id", item),
                ("move_qty", qty), ("unit", ""), ("unit_qty", "1"), ("total_qty", qty), ("remark", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Move_items_are_saved_listed_and_deleted()
        {
            string move = Id(WebService_INVLocationMoveTests.SaveMove("", "New", Location(), Location())), item = Api.Unique("I");
            string line = Id(SaveItem(move, item, "3"));
            // Re-saving with the line id raises its quantity from 3 to 5 and does not add a second
            // line.
            Assert.Equal("Success~" + line, SaveItem(move, item, "5", line));
            var row = Json(Post(Ws, "GetAllLocationMoveItemDataJSON", ("locationMove_id", move), ("RequestID", Api.Admin)))[0];
            Assert.Equal(item, row.GetProperty("ItemID").GetString());
            // The move's only row shows the updated total of 5.
            Assert.Equal(5m, row.GetProperty("TotalMoveQty").GetDecimal());
            Assert.Equal("Success~", Post(Ws, "DeleteLocationMoveItem", ("stockMove_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteLocationMoveItem", ("stockMove_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
