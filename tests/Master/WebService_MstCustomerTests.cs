/*
 * Checks the customer web service against a township created through the township tests' helper.
 * The first test saves, updates and reads back a customer, including its joined township name and
 * an address sent URL-encoded. It then lists, searches and deletes that customer. The second test
 * shows that a repeated name is not refused but numbered, which makes a name search ambiguous. It
 * also checks a save to a missing id and a save by the NoRights role.
 */
using Xunit;
using static BRARETRO.Tests.Master.MasterTestData;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.Master
{
    public class WebService_MstCustomerTests
    {
        const string Svc = "/Modules/Master/WebServices/WebService_MstCustomer.asmx";

        static string Save(string id, string name, string townshipId, string requestId = Api.Admin)
        {
            // customer_code is always "C1", so the code is not what keeps customers apart. The
            // address carries %27, the URL-encoded apostrophe.
            return Api.Post(Svc, "SaveCustomer", ("Customer_id", id), ("user_id", Api.Admin), ("customer_code", "C1"), ("Customer_name", name), ("Customer_eng", name + " Eng"),
                ("Township_id", townshipId), ("phone", "09"), ("description", "d"), ("note", ""), ("email", "c@x.mm"), ("address", "No%2712 Street"), ("RequestID", requestId));
        }

        [Fact]
        public void Customer_is_saved_with_its_township_found_and_deleted()
        {
            string township = Id(WebService_MstTownshipTests.Save("", Api.Unique("TS"), "Bahan", ""));
            string name = Api.Unique("Customer ");
            string id = Id(Save("", name, township));
            Assert.Equal("Success~" + id, Save(id, name, township));
            var customer = Api.PostXml(Svc, "GetCustomer", ("Customer_id", id), ("RequestID", Api.Admin));
            Assert.Equal(name, Field(customer, "CustomerName"));
            Assert.Equal("Bahan", Field(customer, "TownshipName"));
            Assert.Equal("C1 09 c@x.mm No'12 Street", string.Join(" ", new[] { "CustomerCode", "Phone", "Email", "Address" }.Select(f => Field(customer, f))));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllCustomer", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(name + " Eng", Api.Post(Svc, "GetAllCustomerJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCustomer", ("Customer_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCustomer", ("Customer_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_repeated_name_is_numbered_and_a_role_without_rights_is_refused()
        {
            string name = Api.Unique("Customer ");
            Id(Save("", name, ""));
            // Saving the same name again is accepted, and the second record is stored under the
            // name with "(1)" appended.
            string second = Id(Save("", name, ""));
            Assert.Equal(name + "(1)", Field(Api.PostXml(Svc, "GetCustomer", ("Customer_id", second), ("RequestID", Api.Admin)), "CustomerName"));
            // Both "name" and "name(1)" contain the search text. The search therefore answers with
            // a leading 0 and a count instead of "1~" and an id.
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Error~System cannot find the record", Save("no-such-customer", name, ""));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("Customer "), "", NoRights));
        }
    }
}
