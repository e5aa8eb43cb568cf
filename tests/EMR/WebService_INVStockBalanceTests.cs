/*
 * Tests the stock-balance reports after a known flow. 10 units come into location a, then 3 are
 * moved to b through a completed move. The per-item report at a, the summary across all locations
 * and the detail list are then checked against those numbers. TodaySlash is the date form these
 * reports take, as opposed to Today in the other lists.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockBalanceTests
    {
        const string Ws = "WebService_INVStockBalance";

        [Fact]
        public void Balance_summary_and_detail_follow_the_stock_flow()
        {
            string a = Location(), b = Location(), item = Api.Unique("I");
            StockIn(a, item, "10");
            string move = Id(WebService_INVLocationMoveTests.SaveMove("", "New", a, b));
            Id(WebService_INVLocationMoveItemTests.SaveItem(move, item, "3"));
            // The move is completed before the stock update, so the update moves the 3 units.
            Id(WebService_INVLocationMoveTests.SaveMove(move, "Completed", a, b));
            Assert.Equal("Success", Post("WebService_Stock", "update_stock_transaction", ("transactionType", "stock_move"), ("transactionID", move)));
            var byItem = Json(Post(Ws, "GetStockBalanceSummaryByItem", ("from_date", TodaySlash), ("to_date", TodaySlash), ("selected_item_id", item),
                ("selected_location_id", a), ("selected_location_group", ""), ("RequestID", Api.Admin)))[0];
            // Location a closes at 10 - 3 = 7.
            Assert.Equal(7m, byItem.GetProperty("Closing_label").GetDecimal());
            // The summary covers every location and is requested as Stock.HeadOffice with show_all
            // and show_no_stock on.
            var summary = Json(Post(Ws, "GetStockBalanceSummary", ("from_date", TodaySlash), ("to_date", TodaySlash), ("selected_item_id", item), ("selected_location_id", ""),
                ("selected_location_group", ""), ("selected_region_id", ""), ("selected_station_id", ""), ("selected_township_id", ""), ("show_all", "true"),
                ("show_no_stock", "true"), ("less_warning_qty", "false"), ("RequestID", Stock.HeadOffice)))[0];
            // Incoming quantity adds the 10 stocked in at a and the 3 arriving at b, giving 13.
            // Outgoing is the 3 that left a.
            Assert.Equal(13m, summary.GetProperty("inqty").GetDecimal());
            Assert.Equal(3m, summary.GetProperty("outQty").GetDecimal());
            var detail = Json(Post(Ws, "GetStockBalanceDetail", ("from_date", TodaySlash), ("to_date", TodaySlash), ("selected_item_id", item), ("selected_location_id", ""),
                ("selected_location_group", ""), ("selected_region_id", ""), ("selected_station_id", ""), ("selected_township_id", ""), ("RequestID", Api.Admin)));
            // The detail list has three rows for the day, the same count as the stock-in and the
            // two sides of the move.
            Assert.Equal(3, detail.GetArrayLength());
        }
    }
}
