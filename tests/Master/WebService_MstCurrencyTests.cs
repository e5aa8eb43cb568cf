/*
 * Checks the currency web service with the same pattern as the other master services. One test
 * creates a currency, updates its name with the returned id, and reads it back by XML, XML list,
 * JSON list and single search. It then deletes it twice, expecting success and then "We can't
 * find". The other test covers a duplicate code and the NoRights role on both save and delete.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstCurrencyTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstCurrency.asmx";

        static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            // The sign is always "K", which the read-back checks as CurrencySign.
            return Api.Post(Svc, "SaveCurrency", ("Currency_id", id), ("user_id", Api.Admin), ("Currency_code", code), ("Currency_name", name), ("Currency_sign", "K"), ("description", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void Currency_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("CU");
            string id = Id(Save("", code, "Kyat"));
            // Saving again with the returned id updates in place and answers with that same id.
            Assert.Equal("Success~" + id, Save(id, code, "Baht"));
            var currency = Api.PostXml(Svc, "GetCurrency", ("Currency_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Baht", Field(currency, "CurrencyName"));
            Assert.Equal("K", Field(currency, "CurrencySign"));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllCurrency", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllCurrencyJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCurrency", ("Currency_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCurrency", ("Currency_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_duplicate_code_and_a_role_without_rights_are_refused()
        {
            string code = Api.Unique("CU");
            Id(Save("", code, "Kyat"));
            Assert.Equal("Error~Duplicate Currency Code", Save("", code, "Other"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("CU"), "X", NoRights));
            // Unlike the country and supplier reads, a delete without rights answers through
            // Api.Post with the exact "Error~No Access." string.
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteCurrency", ("Currency_id", "x"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
