/*
 * Tests the customer service through posted requests and depends on the data already stored by the
 * service. Save sends a SaveCustomer request with fixed contact fields, and each test reads the
 * new id from its reply. That id is then used for lookups, listings, searches and deletion. Save
 * is public and static so the order and invoice tests can create the customers they need. One test
 * follows a customer from creation to deletion, and the other checks what happens when a name is
 * saved twice and both saves ask to be the default.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_MstCustomerTests
    {
        static readonly string Svc = Zal.Svc("WebService_MstCustomer");

        /// <summary>
        /// An empty id creates a record, and a known id updates it. The address is sent with a
        /// URL-encoded apostrophe (%27), and the first test expects the service to store the
        /// decoded character. Only the English name and township can vary; every other field is
        /// fixed.
        /// </summary>
        public static string Save(string id, string name, string township = "", string isDefault = "false") => Api.Post(Svc, "SaveCustomer",
            ("Customer_id", id), ("user_id", Api.Admin), ("customer_code", ""), ("Customer_name", name), ("Customer_eng", name + " Eng"),
            ("Township_id", township), ("phone", "0911"), ("description", "desc"), ("note", ""), ("email", ""), ("address", "No%2712 Street"),
            ("defaultcustomer", isDefault), ("RequestID", Api.Admin));

        [Fact]
        public void Customer_is_saved_found_listed_and_deleted()
        {
            string name = Api.Unique("Cust");
            // Api.Unique gives a name that no other stored customer should match. The searches
            // below rely on this when they expect exactly one hit.
            string id = Zal.Id(Save("", name));
            var customer = Api.PostXml(Svc, "GetCustomer", ("Customer_id", id), ("RequestID", Api.Admin));
            Assert.Equal(name + " Eng", Zal.Field(customer, "CustomerNameEnglish"));
            Assert.Equal("No'12 Street", Zal.Field(customer, "Address"));
            Assert.Contains(name, Api.Post(Svc, "GetAllCustomerDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllCustomer", ("RequestID", Api.Admin)).ToString());
            // The new customer was created today, so a period search from today to today must
            // include it. The second query uses a long-past single day and must leave it out.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            Assert.Contains(name, Api.Post(Svc, "GetAllCustomerJSON", ("RequestID", Api.Admin), ("from_date", today), ("to_date", today),
                ("search_date", ""), ("search_period", "true"), ("search_all", "false")));
            Assert.DoesNotContain(name, Api.Post(Svc, "GetAllCustomerJSON", ("RequestID", Api.Admin), ("from_date", "2001-01-01"), ("to_date", "2001-01-01"),
                ("search_date", ""), ("search_period", "false"), ("search_all", "false")));
            // When the search text matches one record, do_single_search answers "1~" and then that
            // record's id.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteCustomer", ("Customer_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A second delete of the same id must report a missing record, which proves the first
            // delete removed the row.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteCustomer", ("Customer_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_repeated_name_is_numbered_and_only_one_customer_stays_default()
        {
            string name = Api.Unique("Same");
            string first = Zal.Id(Save("", name, "", "true"));
            // Both saves use the same name and both ask to be the default.
            string second = Zal.Id(Save("", name, "", "true"));
            var customer = Api.PostXml(Svc, "GetCustomer", ("Customer_id", second), ("RequestID", Api.Admin));
            // The later save keeps the name but adds "(1)", for example "Same…" becomes
            // "Same…(1)".
            Assert.Equal(name + "(1)", Zal.Field(customer, "CustomerName"));
            Assert.Equal("true", Zal.Field(customer, "DefaultCustomer"));
            // Saving the second default clears the flag on the first customer, so only one
            // customer stays marked as the default.
            Assert.Equal("false", Zal.Field(Api.PostXml(Svc, "GetCustomer", ("Customer_id", first), ("RequestID", Api.Admin)), "DefaultCustomer"));
        }
    }
}
