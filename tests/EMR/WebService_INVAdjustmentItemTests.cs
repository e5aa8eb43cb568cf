/*
 * Tests stock-adjustment lines. A line records a count found above the system quantity, and
 * applying it through the stock service raises the balance. The line is then listed and deleted,
 * and a second deletion is refused. SaveItem is public so the adjustment tests can add their own
 * lines.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVAdjustmentItemTests
    {
        const string Ws = "WebService_INVAdjustmentItem";

        /// <summary>
        /// The actual, system and adjusted quantities are passed separately. Tests keep the
        /// adjustment equal to actual minus system.
        /// </summary>
        public static string SaveItem(string adjustment, string item, string actual, string system, string adjust, string id = "")
        {
            return Post(Ws, "SaveAdjustmentItem", ("adjustment_item_id", id), ("user_id", Api.Admin), ("adjustment_id", adjustment), ("item_id", item),
                ("actual_qty", actual), ("system_qty", system), ("adjust_qty", adjust), ("remark", "found"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void A_found_quantity_adds_to_the_balance_and_the_item_is_deleted()
        {
            string loc = Location(), item = Api.Unique("I");
            string adj = Id(WebService_INVAdjustmentTests.SaveAdjustment(loc));
            // Actual 2 against system 0 gives an adjustment of +2.
            string line = Id(SaveItem(adj, item, "2", "0", "2"));
            // The balance moves only when update_stock_transaction is called with the line's id,
            // not the adjustment's.
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_adjust"), ("transactionID", line)));
            // The new location and item start empty, so the +2 leaves a balance of 2.
            Assert.Equal(2m, Balance(item, loc));
            var rows = Json(Post(Ws, "GetAllAdjustmentItemDataJSON", ("adjustment_id", adj)));
            Assert.Equal(line, rows[0].GetProperty("AdjustmentItemID").GetString());
            Assert.Equal("Success~", Post(Ws, "DeleteAdjustmentItem", ("adjustment_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteAdjustmentItem", ("adjustment_item_id", line), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
