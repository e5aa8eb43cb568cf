/*
 * Tests the sale person service, with attention to repeated names. Two sale persons are saved
 * under one name, so the second is stored with "(1)" added. The test then checks that an update
 * with the text "undefined" as email stores an empty email. Because two records share the name,
 * the single search must report a count instead of an id.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstSalePersonTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstSalePerson");

        static string Save(string id, string name, string email) => Api.Post(Svc, "SaveSalePerson", ("person_id", id), ("user_id", Api.Admin),
            ("person_code", "SP"), ("person_name", name), ("desgination", "Seller"), ("email", email), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Sale_person_is_saved_numbered_when_repeated_and_deleted()
        {
            string name = Api.Unique("Seller");
            string id = Zal.Id(Save("", name, "a@x.org"));
            // The name is the same as the first sale person's but the email differs. The assertion
            // below expects the stored name to carry a "(1)" suffix.
            string twin = Zal.Id(Save("", name, "b@x.org"));
            Assert.Equal(name + "(1)", Zal.Field(Api.PostXml(Svc, "GetSalePerson", ("person_id", twin), ("RequestID", Api.Admin)), "SalePersonName"));
            // The email is sent as the literal text "undefined", and the next assertion expects it
            // to be stored as an empty string.
            Assert.Equal("Success~" + id, Save(id, name, "undefined"));
            Assert.Equal("", Zal.Field(Api.PostXml(Svc, "GetSalePerson", ("person_id", id), ("RequestID", Api.Admin)), "Email"));
            Assert.Contains(name + "(1)", Api.Post(Svc, "GetAllSalePersonJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllSalePerson", ("RequestID", Api.Admin)).ToString());
            // The search text matches both the name and the name with "(1)". With two matches the
            // reply starts with "0~" and gives a count, not an id.
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteSalePerson", ("person_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteSalePerson", ("person_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
