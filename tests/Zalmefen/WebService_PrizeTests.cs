/*
 * Tests the prize service with a prize keyed by a unique coupon number. It saves and resaves the
 * prize, and checks that each reply carries the coupon. It then reads the entry date, lists,
 * searches by coupon and deletes the prize twice.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_PrizeTests
    {
        static readonly string Svc = Zal.Svc("WebService_Prize");

        static string Save(string id, string coupon) => Api.Post(Svc, "SavePrize", ("prize_id", id), ("coupon_no", coupon), ("mobile_id", "M1"),
            ("name", "Winner"), ("phone", "0912"), ("prize", "Bicycle"), ("entry_date_time", "2024/06/30"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Prize_is_saved_with_its_coupon_found_and_deleted()
        {
            string coupon = Api.Unique("CP");
            string saved = Save("", coupon);
            string id = Zal.Id(saved);
            // The prize save reply has three fields: "Success", the prize id and the coupon
            // number. An update returns the same three fields.
            Assert.Equal("Success~" + id + "~" + coupon, saved);
            Assert.Equal("Success~" + id + "~" + coupon, Save(id, coupon));
            // The entry date is sent with slashes and read back in year-month-day form with a time
            // part, so only the start is compared.
            Assert.StartsWith("2024-06-30", Zal.Field(Api.PostXml(Svc, "GetPrize", ("prize_id", id), ("RequestID", Api.Admin)), "EntryDateTime"));
            Assert.Contains(coupon, Api.Post(Svc, "GetAllPrizeJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", coupon), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeletePrize", ("prize_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePrize", ("prize_id", id), ("RequestID", Api.Admin)));
        }
    }
}
