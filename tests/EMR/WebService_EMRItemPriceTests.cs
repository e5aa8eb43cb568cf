/*
 * Saves one price for a new item and unit, then reads it back by id, by unit, by item with unit
 * and in the full listing before deleting it twice.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRItemPriceTests
    {
        const string Svc = "WebService_EMRItemPrice";

        /// <summary>
        /// Save always posts a new price of 150 with an empty price_id, so a second call for the
        /// same item and unit hits the duplicate check.
        /// </summary>
        static string Save(string item, string unit)
        {
            return Post(Svc, "SavePrice", ("price_id", ""), ("user_id", Api.Admin), ("item_id", item), ("unit_id", unit), ("price", "150"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Price_is_saved_found_and_deleted()
        {
            string item = Item(Api.Unique("Item"));
            string unit = Unit(item, "Tab");
            string id = Id(Save(item, unit));
            Assert.Equal("Error~Duplicate Data, Please check!", Save(item, unit));
            Assert.Equal("150.00", Field(Svc, "GetPrice", "Price", ("price_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("150.00", Post(Svc, "GetPriceByUOM", ("uom_id", unit)));
            Assert.Equal(id, Field(Svc, "GetPriceByItemWithUnit", "ItemPriceID", ("item_id", item), ("unit_id", unit)));
            Assert.Contains(id, Post(Svc, "GetAllPriceJSON", ("RequestID", Api.Admin)));
            // Only the first delete succeeds; the repeat gets the not-found error.
            Assert.Equal("Success~", Post(Svc, "DeletePrice", ("price_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeletePrice", ("price_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
