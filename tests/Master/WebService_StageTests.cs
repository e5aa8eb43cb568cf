/*
 * Checks the stage web service against a country created through the country tests' helper. A
 * stage is saved with an empty sequence, then updated with a fractional one. It is read back with
 * its country name, listed, searched and deleted twice. A second test covers a duplicate code, a
 * save to a missing id and the NoRights role.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_StageTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_Stage.asmx";

        /// <summary>
        /// Public so the city tests can create a stage. countryId and seq may be empty.
        /// </summary>
        public static string Save(string id, string code, string name, string countryId, string seq, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveStage", ("stage_id", id), ("user_id", Api.Admin), ("stage_code", code), ("stage_name", name), ("seq", seq), ("country_id", countryId), ("RequestID", requestId));
        }

        [Fact]
        public void Stage_is_saved_with_its_country_found_updated_and_deleted()
        {
            string countryCode = Api.Unique("CO");
            string country = Id(WebService_MstCountryTests.Save("", countryCode, "Country " + countryCode));
            string code = Api.Unique("ST");
            string id = Id(Save("", code, "Yangon Region", country, ""));
            // Seq is empty on create and "2.5" on update. It reads back as 2.5, so fractions are
            // kept.
            Assert.Equal("Success~" + id, Save(id, code, "Bago Region", country, "2.5"));
            var stage = Api.PostXml(Svc, "GetStage", ("stage_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Bago Region", Field(stage, "StageName"));
            Assert.Equal("Country " + countryCode, Field(stage, "CountryName"));
            Assert.Equal(2.5m, decimal.Parse(Field(stage, "StageSeq")));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllStage", ("RequestID", Api.Admin)).ToString());
            Assert.Contains("Country " + countryCode, Api.Post(Svc, "GetAllStageJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteStage", ("stage_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteStage", ("stage_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_a_missing_stage_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("ST");
            // An empty country id is accepted.
            Id(Save("", code, "Region", "", "1"));
            Assert.Equal("Error~Duplicate Stage Code", Save("", code, "Other", "", "1"));
            // This code is also a duplicate, yet the answer is "cannot find". A non-empty id that
            // names no stage is therefore answered before the duplicate check.
            Assert.Equal("Error~System cannot find the record", Save("no-such-stage", code, "Other", "", "1"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("ST"), "X", "", "1", NoRights));
        }
    }
}
