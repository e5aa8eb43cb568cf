/*
 * Tests the township service with a township that belongs to a city created for this test. It
 * checks that a repeated code is rejected on insert but accepted when the same record is resaved,
 * and that lookups return the city's name. Save is public and static because the sale invoice test
 * creates a township through it.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstTownshipTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstTownship");

        public static string Save(string id, string code, string city) => Api.Post(Svc, "SaveTownship", ("Township_id", id), ("user_id", Api.Admin),
            ("Township_code", code), ("Township_name", "Township " + code), ("Township_name2", ""), ("City_id", city), ("note", "n"), ("RequestID", Api.Admin));

        [Fact]
        public void Township_is_saved_in_its_city_found_and_deleted()
        {
            string cityCode = Api.Unique("CT");
            // A township needs an existing city, so one with a unique code is created first
            // through the city service. Its name, "City " followed by the code, is what
            // GetTownship and the list must return.
            string city = Zal.Id(Api.Post(Zal.Svc("WebService_MstCity"), "SaveCity", ("City_id", ""), ("user_id", Api.Admin), ("City_code", cityCode),
                ("City_name", "City " + cityCode), ("note", ""), ("RequestID", Api.Admin)));
            string code = Api.Unique("TS");
            string id = Zal.Id(Save("", code, city));
            // A second new township with the same code is rejected.
            Assert.Equal("Error~Duplicate Township Code", Save("", code, city));
            // Resaving the existing id with the same code succeeds and echoes the id back.
            Assert.Equal("Success~" + id, Save(id, code, city));
            Assert.Equal("City " + cityCode, Zal.Field(Api.PostXml(Svc, "GetTownship", ("Township_id", id), ("RequestID", Api.Admin)), "CityName"));
            Assert.Contains("City " + cityCode, Api.Post(Svc, "GetAllTownshipJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllTownship", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteTownship", ("Township_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteTownship", ("Township_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
