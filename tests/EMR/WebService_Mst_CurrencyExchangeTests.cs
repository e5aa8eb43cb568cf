/*
 * Exercises the currency exchange web service from start to finish through the shared Post, Id and
 * Field helpers. One test creates a record with a unique code, then reads it back, lists it,
 * searches for it and deletes it. A second test checks the length limit on the rate. Save fixes
 * every field except id, code and rate, so each test varies only those.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Mst_CurrencyExchangeTests
    {
        const string Svc = "WebService_Mst_CurrencyExchange";

        /// <summary>
        /// An empty id is how the tests ask for a new record; the name is built from the code, so
        /// code C1 is saved with name "Currency C1".
        /// </summary>
        static string Save(string id, string code, string rate)
        {
            return Post(Svc, "SaveCurrency", ("currency_id", id), ("currency_code", code), ("currency_name", "Currency " + code), ("currency_rate", rate), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Currency_exchange_is_saved_found_and_deleted()
        {
            string code = Api.Unique("C");
            string id = Id(Save("", code, "2100"));
            // A second save of the same code with an empty id must be refused rather than add
            // another row.
            Assert.Equal("Error~Duplicate Currency Code", Save("", code, "2100"));
            // The rate reads back with two decimals, so "2100" comes back as "2100.00".
            Assert.Equal("2100.00", Field(Svc, "GetCurrency", "CurrencyExchangeRate", ("currency_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllCurrencyDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllCurrencyExchangeJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllCurrencyDetailJSON", ("RequestID", Api.Admin), ("searchText", code)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteCurrency", ("currency_id", id), ("RequestID", Api.Admin)));
            // Deleting the same id a second time must fail, which shows the first delete removed
            // the row.
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteCurrency", ("currency_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Overlong_values_are_refused()
        {
            // Twenty-one nines is one character over the 20 the message allows.
            Assert.Equal("Error~Currency Rate allow  maximun 20 characters.", Save("", Api.Unique("C"), new string('9', 21)));
        }
    }
}
