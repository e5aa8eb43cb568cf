/*
 * Tests the market web service through save, update, read, list and delete.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MarketTests
    {
        static readonly string Svc = Zal.Svc("WebService_Market");

        /// <summary>
        /// Save is public so that other tests can use it. The second name is the first name with "
        /// uni" appended.
        /// </summary>
        public static string Save(string id, string name) => Api.Post(Svc, "SaveMarket", ("market_id", id), ("market_name", name),
            ("market_name_uni", name + " uni"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Market_is_saved_updated_listed_and_deleted()
        {
            string name = Api.Unique("Market");
            string id = Zal.Id(Save("", name));
            Assert.Equal("Success~" + id, Save(id, name + "B"));
            // The element is looked up under the name MakertName_Uni, exactly as the reply gives
            // it.
            Assert.Equal(name + "B uni", Zal.Field(Api.PostXml(Svc, "GetMarket", ("market_id", id), ("RequestID", Api.Admin)), "MakertName_Uni"));
            Assert.Contains(name + "B", Api.Post(Svc, "GetAllMarketJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteMarket", ("market_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteMarket", ("market_id", id), ("RequestID", Api.Admin)));
        }
    }
}
