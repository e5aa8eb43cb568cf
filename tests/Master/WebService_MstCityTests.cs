/*
 * Runs the city web service end to end against a stage that the test first creates through the
 * stage tests' helper: save, update, read back, list, search, duplicate check, delete, and a save
 * to an id that does not exist. Answers come back as plain strings or XML. The new record's id is
 * read out of the "Success~<id>" answer, so every later step depends on the earlier saves having
 * succeeded.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstCityTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstCity.asmx";

        static string Save(string id, string code, string name, string stageId)
        {
            // An empty id asks for a new record. A non-empty id updates that record, or is
            // answered with "System cannot find the record" if no such record exists.
            return Api.Post(Svc, "SaveCity", ("City_id", id), ("user_id", Api.Admin), ("City_code", code), ("City_name", name), ("stage_id", stageId), ("note", "n"), ("RequestID", Api.Admin));
        }

        [Fact]
        public void City_is_saved_with_its_stage_found_and_deleted()
        {
            string stageCode = Api.Unique("ST");
            string stage = WebService_StageTests.Save("", stageCode, "Region " + stageCode, "", "1");
            // Substring(8) drops the eight characters of "Success~", so "Success~abc" leaves
            // "abc". On any other answer the result is not an id.
            string stageId = stage.Substring(8);
            string code = Api.Unique("CT");
            string id = Save("", code, "Yangon", stageId).Substring(8);
            Assert.Equal("Success~" + id, Save(id, code, "Mandalay", stageId));
            var city = Api.PostXml(Svc, "GetCity", ("City_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Mandalay", Field(city, "CityName"));
            Assert.Equal("Region " + stageCode, Field(city, "StageName"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllCity", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("Region " + stageCode, Api.Post(Svc, "GetAllCityJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Error~Duplicate City Code", Save("", code, "Other", stageId));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCity", ("City_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCity", ("City_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~System cannot find the record", Save(id + "x", code, "Other", stageId));
        }
    }
}
