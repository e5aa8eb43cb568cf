/*
 * Tests the notification service, with attention to how its date field is read back. A
 * notification saved with a slash-written date returns an ISO-style date. After it is resaved with
 * text that is not a date, its date must be today's. The test then lists, searches and deletes it
 * twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_NotificationTests
    {
        static readonly string Svc = Zal.Svc("WebService_Notification");

        static string Save(string id, string title, string date) => Api.Post(Svc, "SaveNotification", ("notification_id", id), ("user_name", "Farmer"),
            ("date", date), ("title", title), ("contents", "Price is up"), ("is_delete", "false"), ("RequestID", Api.Admin));

        [Fact]
        public void Notification_is_saved_dated_found_and_deleted()
        {
            string title = Api.Unique("Alert");
            // The date is sent with slashes and no zero padding. GetNotification returns it in
            // year-month-day form with a time part, so only the start is compared.
            string id = Zal.Id(Save("", title, "2024/3/1"));
            Assert.StartsWith("2024-03-01", Zal.Field(Api.PostXml(Svc, "GetNotification", ("notification_id", id), ("RequestID", Api.Admin)), "Date"));
            // The update sends "not a date" and still succeeds. The next assertion expects the
            // stored date to have been replaced by today's date.
            Assert.Equal("Success~" + id, Save(id, title, "not a date"));
            Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), Zal.Field(Api.PostXml(Svc, "GetNotification", ("notification_id", id), ("RequestID", Api.Admin)), "Date"));
            Assert.Contains(title, Api.Post(Svc, "GetAllNotificationJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteNotification", ("notification_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteNotification", ("notification_id", id), ("RequestID", Api.Admin)));
        }
    }
}
