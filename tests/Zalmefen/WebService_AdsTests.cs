/*
 * Tests the ads web service. An ad is saved with a unique cover-photo name, and that name then
 * identifies it in the date listings and in the search, read and delete checks.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_AdsTests
    {
        static readonly string Svc = Zal.Svc("WebService_Ads");

        /// <summary>
        /// With search_period true, the list covers from through to. With false, only the from date
        /// is used as a single day, as the three calls below show.
        /// </summary>
        static string List(string from, string to, string period) => Api.Post(Svc, "GetAllAdsJSON", ("RequestID", Api.Admin),
            ("from_date", from), ("to_date", to), ("search_period", period), ("search_date", ""));

        [Fact]
        public void Ad_is_saved_listed_by_post_date_and_deleted()
        {
            string photo = Api.Unique("ad") + ".jpg";
            // The remark contains a percent-encoded apostrophe, and the read below shows that it
            // is dropped.
            string id = Zal.Id(Api.Post(Svc, "SaveAds", ("ads_id", ""), ("cover_photo", photo), ("post_date", "2023/4/5"), ("remark", "it%27s"), ("RequestID", Api.Admin)));
            Assert.Contains(photo, List("2023-04-01", "2023-04-30", "true"));
            Assert.Contains(photo, List("2023-04-05", "", "false"));
            // An ad posted on 5 April does not appear for the single day 6 April.
            Assert.DoesNotContain(photo, List("2023-04-06", "", "false"));
            var ad = Api.PostXml(Svc, "GetAds", ("ads_id", id), ("RequestID", Api.Admin));
            Assert.Equal("its", Zal.Field(ad, "Remark"));
            Assert.StartsWith("2023-04-05", Zal.Field(ad, "PostDateTime"));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", photo), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteAds", ("ads_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteAds", ("ads_id", id), ("RequestID", Api.Admin)));
            // Saving against an id that does not exist is refused rather than creating a record.
            Assert.Equal("Error~System cannot find the record", Api.Post(Svc, "SaveAds", ("ads_id", id + "x"), ("cover_photo", ""), ("post_date", ""), ("remark", ""), ("RequestID", Api.Admin)));
        }
    }
}
