/*
 * Checks stock balances through the Stock helpers. A stock-in shows only in its own location, and
 * posting the same stock-in again leaves the balance unchanged. An issue line larger than the
 * balance makes the all-items balance check fail, while the same check passes before that line is
 * saved.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_StockTests
    {
        [Fact]
        public void Balance_follows_the_stock_flow_of_each_location_and_a_repost_does_not_double_it()
        {
            // Two fresh locations, so b gives the zero case for an item stocked only in a.
            string a = Location(), b = Location(), item = Api.Unique("I");
            string stockIn = StockIn(a, item, "10");
            Assert.Equal(10m, Balance(item, a));
            Assert.Equal(0m, Balance(item, b));
            // Posting the same stock-in again must keep the balance at 10, not raise it to 20.
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_in"), ("transactionID", stockIn)));
            Assert.Equal(10m, Balance(item, a));
            // For a new visit id, the station balance check for this item answers "0".
            Assert.Equal("0", Post("WebService_Stock", "check_stock_balanceByStation", ("date", Now), ("item_id", item), ("VisitID", Api.Unique("V"))));
        }

        [Fact]
        public void An_issue_beyond_the_balance_is_refused()
        {
            string loc = Location(), item = Api.Unique("I");
            StockIn(loc, item, "6");
            var (issue, issueItem, mrItem) = Issue(loc, item, "20");
            // Before the issue line below is saved, the check for this issue and location passes.
            Assert.Equal("Success", Post("WebService_Stock", "check_all_stock_balance", ("date", Now), ("issue_id", issue), ("location_id", loc)));
            // Saves 8 units on the issue line against the 6 in stock, two more than the balance,
            // so the next check must fail.
            Id(Post("WebService_INVStoreIssueItem", "SaveIssueItem", ("issue_item_id", issueItem), ("refId", mrItem), ("user_id", Api.Admin), ("issue_id", issue),
                ("generic_id", ""), ("item_id", item), ("issue_qty", "8"), ("issue_barcode", ""), ("issue_uom", ""), ("unit_qty", "1"), ("total_qty", "8"),
                ("otherIssueqty", "0"), ("totalotherIssueqty", "0"), ("remark", ""), ("RequestID", Api.Admin)));
            Assert.EndsWith("is not enought in stock.", Post("WebService_Stock", "check_all_stock_balance", ("date", Now), ("issue_id", issue), ("location_id", loc)));
        }
    }
}
