/*
 * Tests location moves. Stock is put at one location, and a move is made to another with one line.
 * The stock service moves nothing while the move is New and moves it once the move is Completed.
 * Deleting the move marks it Cancelled, while an unknown id is refused. SaveMove is public because
 * the line and stock-balance tests build moves with it.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVLocationMoveTests
    {
        const string Ws = "WebService_INVLocationMove";

        public static string SaveMove(string id, string status, string from, string to)
        {
            return Post(Ws, "SaveLocationMove", ("move_id", id), ("user_id", Api.Admin), ("move_no", ""), ("move_on", Now), ("status", status),
                ("from_location_id", from), ("to_location_id", to), ("remark", "move"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void A_completed_move_takes_stock_from_one_location_to_the_other()
        {
            string a = Location(), b = Location(), item = Api.Unique("I");
            // Location a starts with 10 of the item, and b starts with none.
            StockIn(a, item, "10");
            string saved = SaveMove("", "New", a, b);
            string move = Id(saved), no = saved.Split('~')[2];
            Id(WebService_INVLocationMoveItemTests.SaveItem(move, item, "4"));
            // While the move is still New, the update leaves a at 10.
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_move"), ("transactionID", move)));
            Assert.Equal(10m, Balance(item, a));
            // Completing echoes the reply given at creation.
            Assert.Equal(saved, SaveMove(move, "Completed", a, b));
            // The same call after completion moves the 4 units, leaving a with 10 - 4 = 6 and b
            // with 4.
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_move"), ("transactionID", move)));
            Assert.Equal(6m, Balance(item, a));
            Assert.Equal(4m, Balance(item, b));
            Assert.Contains(no, Post(Ws, "GetAllLocationMoveJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true")));
            // Deleting the move returns its id, and the move stays readable with status Cancelled.
            Assert.Equal("Success~" + move, Post(Ws, "DeleteLocationMove", ("move_id", move), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            var found = Api.PostXml(Svc + Ws + ".asmx", "GetLocationMoveDetail", ("move_id", move), ("RequestID", Api.Admin));
            Assert.Equal("Cancelled", found.Elements().First(e => e.Name.LocalName == "Status").Value);
            // A random id finds no move and is refused.
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteLocationMove", ("move_id", Api.Unique("X")), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
