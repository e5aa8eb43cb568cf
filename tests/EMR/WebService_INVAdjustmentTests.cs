/*
 * Tests stock adjustments. Stock is brought in, an adjustment is saved with one line, the stock
 * service applies the line, and the balance must move. Deleting the whole adjustment must put the
 * balance back, and a second deletion is refused. SaveAdjustment is public so the adjustment-line
 * tests can make one.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVAdjustmentTests
    {
        const string Ws = "WebService_INVAdjustment";

        public static string SaveAdjustment(string location)
        {
            return Post(Ws, "SaveAdjustment", ("adjustment_id", ""), ("user_id", Api.Admin), ("adjustment_no", ""), ("adjustment_on", Now), ("location_id", location),
                ("remark", "count"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void An_adjustment_moves_the_balance_and_its_deletion_takes_it_back()
        {
            string loc = Location(), item = Api.Unique("I");
            // The item starts with 10 at the location.
            StockIn(loc, item, "10");
            string saved = SaveAdjustment(loc);
            string adj = Id(saved), no = saved.Split('~')[2];
            // A count of 7 against the system's 10 gives an adjustment of -3.
            string line = Id(WebService_INVAdjustmentItemTests.SaveItem(adj, item, "7", "10", "-3"));
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_adjust"), ("transactionID", line)));
            // Applying the line moves 10 to 10 - 3 = 7.
            Assert.Equal(7m, Balance(item, loc));
            Assert.Contains(no, Post(Ws, "GetAllAdjustmentJSON", ("RequestID", Api.Admin), ("from_date", Today), ("to_date", Today), ("search_date", Today), ("search_period", "true")));
            // With show_adjusted_stock true, the line list reports the adjustment of -3.
            Assert.Equal(-3m, Json(Post(Ws, "Load_Adjustment_item_list", ("adjustment_id", adj), ("show_adjusted_stock", "true")))[0].GetProperty("AdjustQty").GetDecimal());
            Assert.Equal("Success~", Post(Ws, "DeleteAdjustment", ("adjustment_id", adj), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting the adjustment restores the balance to 10.
            Assert.Equal(10m, Balance(item, loc));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteAdjustment", ("adjustment_id", adj), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
