/*
 * Checks that a material request counts in the stock request balance only after it has moved past
 * New. The same update call is made before and after the request is approved, and only the second
 * time does the summary show its quantity.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_StockRequestTests
    {
        [Fact]
        public void A_material_request_past_new_stands_as_a_stock_request()
        {
            string station = Api.Unique("ST"), item = Api.Unique("I");
            string mr = Id(SaveMR(station, "New"));
            Id(SaveMRItem(mr, item, "8"));
            // A local function, so the same summary for this station and item over today can be
            // read both before and after the approval.
            string Summary() => Post("WebService_INVStockRequestBalance", "GetStockRequestBalanceSummary", ("from_date", TodaySlash), ("to_date", TodaySlash),
                ("selected_item_id", item), ("selected_station_id", station), ("selected_location_id", ""), ("locationgroup", ""), ("RequestID", Api.Admin));
            Assert.Equal("Success", Post("WebService_StockRequest", "update_stock_request", ("requestType", "material request"), ("requestID", mr)));
            // While the request is still New, the update succeeds but the summary stays empty.
            Assert.Equal(0, Json(Summary()).GetArrayLength());
            Id(SaveMR(station, "Approved", Api.Admin, mr));
            Assert.Equal("Success", Post("WebService_StockRequest", "update_stock_request", ("requestType", "material request"), ("requestID", mr)));
            // After approval the single summary row totals the 8 units from the one request line.
            Assert.Equal(8m, Json(Summary())[0].GetProperty("TotalRequest").GetDecimal());
        }
    }
}
