/*
 * Tests the news category service by saving a category, renaming it, reading it back, listing it
 * and deleting it twice. Save is public and static so the news test can file its news under a new
 * category.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_News_CategoryTests
    {
        static readonly string Svc = Zal.Svc("WebService_News_Category");

        public static string Save(string id, string name) => Api.Post(Svc, "SaveNewsCategory", ("news_category_id", id), ("category_name", name),
            ("category_value", "V"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void News_category_is_saved_updated_listed_and_deleted()
        {
            string name = Api.Unique("Weather");
            string id = Zal.Id(Save("", name));
            // The update appends "B" to the name and must echo the same id.
            Assert.Equal("Success~" + id, Save(id, name + "B"));
            // The lookup must return the renamed value, which proves the update changed the stored
            // name.
            Assert.Equal(name + "B", Zal.Field(Api.PostXml(Svc, "GetNewsCategory", ("news_category_id", id), ("RequestID", Api.Admin)), "CategoryName"));
            Assert.Contains(name + "B", Api.Post(Svc, "GetAllNewsCategoryJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteNewsCategory", ("news_category_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteNewsCategory", ("news_category_id", id), ("RequestID", Api.Admin)));
        }
    }
}
