/*
 * Tests the news web service. News is filed under a group created through the news-group tests,
 * then updated, read, listed by date range, searched and deleted. A save reply has three
 * tilde-separated parts: the status, the id and the news number.
 */
using BRARETRO.Tests.Zalmefen;
using Xunit;

namespace BRARETRO.Tests.Single_Portal
{
    public class WebService_NewsTests
    {
        const string Svc = "/Modules/Single_Portal/WebServices/WebService_News.asmx";

        static string Save(string id, string title, string group, string date) => Api.Post(Svc, "SaveNews", ("news_id", id), ("user_id", Api.Admin),
            ("title", title), ("group", group), ("coverphoto", "c.jpg"), ("tag", "farm"), ("date", date), ("status", "Published"), ("body", "Body"),
            ("info", "Author"), ("remark", ""), ("newsno", ""), ("RequestID", Api.Admin));

        [Fact]
        public void News_is_saved_in_a_group_numbered_listed_and_deleted()
        {
            string groupName = Api.Unique("Group");
            string group = Zal.Id(WebService_NewsGroupTests.Save("", groupName));
            string title = Api.Unique("Title");
            // The first save uses a date with slashes and no leading zeros, and the update uses
            // ISO form; the service accepts both.
            string saved = Save("", title, group, "2024/9/10");
            string id = Zal.Id(saved);
            // The third part of the reply is the news number assigned to the record.
            string newsNo = saved.Split('~')[2];
            Assert.NotEqual("", newsNo);
            // Updating keeps the same news number, so the reply must repeat it after the id.
            Assert.Equal("Success~" + id + "~" + newsNo, Save(id, title, group, "2024-09-11"));
            var news = Api.PostXml(Svc, "GetNews", ("news_id", id), ("RequestID", Api.Admin));
            Assert.Equal(groupName, Zal.Field(news, "NewsGroupName"));
            Assert.StartsWith("2024-09-11", Zal.Field(news, "PublishOn"));
            // A period search from 1 to 30 September must include the news now dated 11 September.
            Assert.Contains(groupName, Api.Post(Svc, "GetAllNewsJSON", ("RequestID", Api.Admin), ("from_date", "2024-09-01"), ("to_date", "2024-09-30"),
                ("search_period", "true"), ("search_date", "")));
            Assert.Contains(title, Api.Post(Svc, "GetAllNewsDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(title, Api.PostXml(Svc, "GetAllNews", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            // A date that cannot be read makes the save fail with an Error reply.
            Assert.StartsWith("Error~", Save(id, title, group, "not a date"));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteNews", ("news_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteNews", ("news_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
