/*
 * Tests the price service with a price that links a market, a category, a commodity and a unit.
 * Each of these is created first through the Save methods of other test classes. The price is
 * saved and read back with its names, then listed, searched by commodity name and deleted twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_PriceTests
    {
        static readonly string Svc = Zal.Svc("WebService_Price");

        [Fact]
        public void Price_is_saved_with_its_market_commodity_and_unit_and_deleted()
        {
            string market = Zal.Id(WebService_MarketTests.Save("", Api.Unique("Mkt")));
            string category = Zal.Id(WebService_CategoryTests.Save("", Api.Unique("Cat")));
            string commodity = Api.Unique("Bean");
            string commodityId = Zal.Id(WebService_CommodityTests.Save("", commodity, category));
            string unit = Api.Unique("Basket");
            string unitId = Zal.Id(WebService_UnitTests.Save("", unit));

            // The price is sent with one decimal and a slash-written date, and the price id is
            // empty so a new record is made.
            string saved = Api.Post(Svc, "SavePrice", ("price_id", ""), ("date", "2024/1/15"), ("market_id", market), ("category_id", category),
                ("commodity_id", commodityId), ("unit_id", unitId), ("price", "12500.5"), ("updown", "up"), ("remark", ""), ("RequestID", Api.Admin));
            string id = Zal.Id(saved);
            // The price save reply has three fields: "Success", the price id and the market id.
            Assert.Equal("Success~" + id + "~" + market, saved);
            var price = Api.PostXml(Svc, "GetPrice", ("price_id", id), ("RequestID", Api.Admin));
            // The value "12500.5" is read back with two decimals as "12500.50".
            Assert.Equal("12500.50", Zal.Field(price, "Price"));
            Assert.Equal(commodity, Zal.Field(price, "CommodityName"));
            Assert.Equal(unit, Zal.Field(price, "UnitName"));
            // The JSON list must contain the commodity name followed by " uni".
            Assert.Contains(commodity + " uni", Api.Post(Svc, "GetAllPriceJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", commodity), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeletePrice", ("price_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePrice", ("price_id", id), ("RequestID", Api.Admin)));
        }
    }
}
