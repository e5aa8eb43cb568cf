/*
 * Checks the stock request balance report. Two material requests for one fresh station each ask
 * for the same fresh item. The summary must add their quantities, and the detail must keep one row
 * per request. Both requests have to go through update_stock_request before the report is queried.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INVStockRequestBalanceTests
    {
        const string Ws = "WebService_INVStockRequestBalance";

        [Fact]
        public void Requested_quantities_are_summed_and_detailed_by_item()
        {
            string station = Api.Unique("ST"), item = Api.Unique("I");
            string mr1 = Id(SaveMR(station)), mr2 = Id(SaveMR(station));
            Id(SaveMRItem(mr1, item, "3"));
            Id(SaveMRItem(mr2, item, "4"));
            foreach (string mr in new[] { mr1, mr2 })
                Assert.Equal("Success", Post("WebService_StockRequest", "update_stock_request", ("requestType", "material request"), ("requestID", mr)));
            var sum = Json(Post(Ws, "GetStockRequestBalanceSummary", ("from_date", TodaySlash), ("to_date", TodaySlash), ("selected_item_id", item),
                ("selected_station_id", station), ("selected_location_id", ""), ("locationgroup", ""), ("RequestID", Api.Admin)))[0];
            // The first request's 3 plus the second's 4 gives 7, and nothing has been issued, so
            // all 7 remain.
            Assert.Equal(7m, sum.GetProperty("TotalRequest").GetDecimal());
            Assert.Equal(7m, sum.GetProperty("RemainQty").GetDecimal());
            var detail = Json(Post(Ws, "GetStockRequestBalanceDetail", ("from_date", TodaySlash), ("to_date", TodaySlash), ("selected_item_id", item),
                ("selected_station_id", station), ("selected_location_id", ""), ("locationgroup", ""), ("RequestID", Api.Admin)));
            // There is one detail row per material request line, so two here.
            Assert.Equal(2, detail.GetArrayLength());
            // A user without rights gets a permission error string in place of JSON.
            Assert.Contains("Error : You don't have permission", Post(Ws, "GetStockRequestBalanceSummary", ("from_date", TodaySlash), ("to_date", TodaySlash),
                ("selected_item_id", item), ("selected_station_id", station), ("selected_location_id", ""), ("locationgroup", ""), ("RequestID", BRARETRO.Tests.SYSTEM.SystemTestData.NoRights)));
        }
    }
}
