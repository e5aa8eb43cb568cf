/*
 * Tests the income web service in the same shape as the expenses. A session is opened through the
 * income-session tests, and two incomes are entered with different dates and amounts. They are
 * read back, listed by one day and by session, totalled, searched, edited and deleted. Total sums
 * the Amount field over a JSON array, and the checks on amounts rely on it. Refusals are checked
 * for an unknown id, a date text the service cannot store, and a requester without rights.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_FinIncomeTests
    {
        const string Svc = "/Modules/EMR/WebServices/WebService_FinIncome.asmx";

        /// <summary>
        /// An empty id creates an income. The customer is fixed at C1, and only the id, session,
        /// date, amount and requester vary.
        /// </summary>
        static string Save(string id, string session, string on, string amount, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveIncome", ("income_id", id), ("user_id", Api.Admin), ("code", "CASH"), ("income_on", on), ("desc", "Consultation"),
                ("income_no", ""), ("session_id", session), ("operator_id", Api.Admin), ("customer_id", "C1"), ("supplier_id", ""), ("status", "New"),
                ("note", ""), ("seq", "1"), ("key", ""), ("amount", amount), ("RequestID", requestId));
        }

        /// <summary>
        /// Parses the reply as a JSON array and adds up each row's decimal Amount. An empty array
        /// sums to 0.
        /// </summary>
        static decimal Total(string json)
        {
            return JsonDocument.Parse(json).RootElement.EnumerateArray().Sum(e => e.GetProperty("Amount").GetDecimal());
        }

        [Fact]
        public void Incomes_are_entered_in_a_session_listed_by_date_and_deleted()
        {
            string title = Api.Unique("Income ");
            // Substring(8) strips "Success~" to leave the session id.
            string session = WebService_FinIncomeSessionTests.Save("", Api.Unique("IS"), title).Substring(8);
            string[] first = Save("", session, "2025/03/05 10:30:00 AM", "1500.50").Split('~');
            Assert.Equal("Success", first[0]);
            string[] second = Save("", session, "2025/03/07 04:15:00 PM", "500").Split('~');
            // Part 2 of each reply is the income number, and it must differ between the two
            // incomes.
            Assert.NotEqual(first[2], second[2]);

            var income = Api.PostXml(Svc, "GetIncome", ("income_id", first[1]), ("RequestID", Api.Admin)).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Assert.Equal(title, income["SessionTitle"]);
            Assert.Equal("Administrator", income["OperatorName"]);
            // Amount comes back as text and is parsed back to 1500.50.
            Assert.Equal(1500.50m, decimal.Parse(income["Amount"]));

            // A single-day query on 5 March finds the first income and not the one dated 7 March.
            string day = Api.Post(Svc, "GetAllIncomeJSON", ("RequestID", Api.Admin), ("from_date", "2025-03-05"), ("to_date", "2025-03-05"), ("search_date", ""), ("search_period", "false"));
            Assert.Contains(first[1], day);
            Assert.DoesNotContain(second[1], day);
            string bySession = Api.Post(Svc, "GetAllIncomeBySessionJSON", ("RequestID", Api.Admin), ("from_date", "2025-03-01"), ("to_date", "2025-03-31"), ("session", title));
            // 1500.50 + 500 = 2000.50 for the session over March.
            Assert.Equal(2000.50m, Total(bySession));
            Assert.Contains(first[1], Api.Post(Svc, "GetAllIncomeDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));

            // Saving with the first id changes its amount to 1000 and echoes the same id and
            // number.
            Assert.Equal("Success~" + first[1] + "~" + first[2], Save(first[1], session, "2025/03/05 10:30:00 AM", "1000"));
            // After the edit the session totals 1000 + 500 = 1500.
            Assert.Equal(1500m, Total(Api.Post(Svc, "GetAllIncomeBySessionJSON", ("RequestID", Api.Admin), ("from_date", "2025-03-01"), ("to_date", "2025-03-31"), ("session", title))));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteIncome", ("income_id", second[1]), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(second[1], Api.Post(Svc, "GetAllIncomeJSONAll", ("RequestID", Api.Admin)));
            // Once the 500 income is deleted, only the first income matches the title.
            Assert.Equal("1~" + first[1], Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteIncome", ("income_id", second[1]), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Unknown_income_and_user_without_rights_are_refused()
        {
            Assert.Equal("Error~System cannot find the record", Save("no-such-income", "", "2025/03/05 10:30:00 AM", "1"));
            // A date written as "5 March 2025" instead of year/month/day is rejected. StartsWith
            // is used because more text follows the error's first words.
            Assert.StartsWith("Error~SqlDateTime overflow.", Save("", "", "5 March 2025", "1"));
            Assert.Equal("Error~No Access.", Save("", "", "2025/03/05 10:30:00 AM", "1", "NOBODY"));
            // GetIncome answers a requester without rights with a failing response that carries
            // the message.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetIncome", ("income_id", "x"), ("RequestID", "NOBODY")));
        }
    }
}
