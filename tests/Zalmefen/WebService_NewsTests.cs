/*
 * Tests the news service with a news item filed under a category created through the news category
 * test's Save. It saves with notifications on, updates with them off, and reads the category name
 * back. It then lists by the fixed post date, searches by title and deletes twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_NewsTests
    {
        static readonly string Svc = Zal.Svc("WebService_News");

        /// <summary>
        /// The post date is fixed and written with slashes and no zero padding. The Unicode title
        /// is the title followed by " uni".
        /// </summary>
        static string Save(string id, string title, string category, string notify) => Api.Post(Svc, "SaveNews", ("news_id", id), ("source", "Daily"),
            ("title", title), ("title_uni", title + " uni"), ("categoryID", category), ("description", "Rain"), ("description_uni", "Rain uni"),
            ("coverphoto", "c.jpg"), ("notifications", notify), ("post_date", "2024/2/29"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void News_is_saved_in_its_category_listed_by_date_and_deleted()
        {
            string category = Api.Unique("Cat");
            string categoryId = Zal.Id(WebService_News_CategoryTests.Save("", category));
            string title = Api.Unique("Title");
            string saved = Save("", title, categoryId, "true");
            string id = Zal.Id(saved);
            // The news save reply has three "~"-separated fields: "Success", the news id and the
            // category id.
            Assert.Equal("Success~" + id + "~" + categoryId, saved);
            Assert.Equal("Success~" + id + "~" + categoryId, Save(id, title, categoryId, "false"));
            var news = Api.PostXml(Svc, "GetNews", ("news_id", id), ("RequestID", Api.Admin));
            Assert.Equal(category, Zal.Field(news, "CategoryName"));
            // The update sent notifications as "false", so the stored flag must now read "false".
            Assert.Equal("false", Zal.Field(news, "Notifications"));
            // With search_period "false" and only from_date set to the post day, the list must
            // include this news item's category name.
            Assert.Contains(category, Api.Post(Svc, "GetAllNewsJSON", ("RequestID", Api.Admin), ("from_date", "2024-02-29"), ("to_date", ""),
                ("search_period", "false"), ("search_date", "")));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteNews", ("news_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteNews", ("news_id", id), ("RequestID", Api.Admin)));
        }
    }
}
