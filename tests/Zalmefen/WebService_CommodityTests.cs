/*
 * Tests the commodity web service with a commodity filed under a category made through the
 * category tests. The read and list checks show that the category's names come back with the
 * commodity.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_CommodityTests
    {
        static readonly string Svc = Zal.Svc("WebService_Commodity");

        public static string Save(string id, string name, string category) => Api.Post(Svc, "SaveCommodity", ("commodity_id", id),
            ("commodity_name", name), ("commodity_name_uni", name + " uni"), ("category_id", category), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Commodity_is_saved_in_its_category_found_and_deleted()
        {
            string category = Api.Unique("Cat");
            string categoryId = Zal.Id(WebService_CategoryTests.Save("", category));
            string name = Api.Unique("Rice");
            string id = Zal.Id(Save("", name, categoryId));
            // Saving again with the same values succeeds and keeps the same id.
            Assert.Equal("Success~" + id, Save(id, name, categoryId));
            // GetCommodity returns the category's name alongside the commodity's own fields.
            Assert.Equal(category, Zal.Field(Api.PostXml(Svc, "GetCommodity", ("commodity_id", id), ("RequestID", Api.Admin)), "CategoryName"));
            // The list includes the category's second name, which the category Save helper builds
            // by appending " uni".
            Assert.Contains(category + " uni", Api.Post(Svc, "GetAllCommodityJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCommodity", ("commodity_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCommodity", ("commodity_id", id), ("RequestID", Api.Admin)));
        }
    }
}
