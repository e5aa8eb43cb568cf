/*
 * Tests the expense web service from end to end. A session is first made through the
 * expense-session tests' Save helper, and two expenses are entered in it. They are then read back,
 * listed by one day, by a period and by session, searched, edited and deleted. Every reply is a
 * '~'-separated string that starts with Success or Error. A new save's reply carries the new
 * expense id second and a per-expense number third. A second test checks that an unknown id and a
 * requester without rights are refused.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_FinExpenseTests
    {
        const string Svc = "/Modules/EMR/WebServices/WebService_FinExpense.asmx";

        /// <summary>
        /// An empty id creates an expense and an existing id updates it. Every other form field is
        /// fixed here, so tests vary only the id, session, date, amount and requester. The
        /// requester defaults to the admin, and only the rights test passes another.
        /// </summary>
        static string Save(string id, string session, string on, string amount, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveExpense", ("expense_id", id), ("user_id", Api.Admin), ("code", "CASH"), ("expense_on", on), ("desc", "Gloves"),
                ("expense_no", ""), ("session_id", session), ("operator_id", Api.Admin), ("customer_id", ""), ("supplier_id", ""), ("status", "New"),
                ("note", ""), ("seq", "1"), ("key", ""), ("amount", amount), ("RequestID", requestId));
        }

        /// <summary>
        /// The April 2025 window covers both expense dates, the 2nd and the 9th, so a session query
        /// returns both rows until one is deleted.
        /// </summary>
        static string BySession(string title)
        {
            return Api.Post(Svc, "GetAllExpenseJSONBySession", ("RequestID", Api.Admin), ("from_date", "2025-04-01"), ("to_date", "2025-04-30"), ("session", title));
        }

        [Fact]
        public void Expenses_are_entered_in_a_session_listed_by_date_and_deleted()
        {
            string title = Api.Unique("Expense ");
            // Substring(8) drops the eight characters of "Success~", which leaves the new session
            // id.
            string session = WebService_FinExpenseSessionTests.Save("", Api.Unique("ES"), title).Substring(8);
            // Dates are sent as year/month/day with a 12-hour clock and AM/PM.
            string[] first = Save("", session, "2025/04/02 09:00:00 AM", "250.25").Split('~');
            Assert.Equal("Success", first[0]);
            string[] second = Save("", session, "2025/04/09 02:00:00 PM", "100").Split('~');
            // Part 2 is the expense number, so two saves in one session must not share it.
            Assert.NotEqual(first[2], second[2]);

            var expense = Api.PostXml(Svc, "GetExpense", ("expense_id", first[1]), ("RequestID", Api.Admin)).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            Assert.Equal(title, expense["SessionTitle"]);
            Assert.Equal("Administrator", expense["OperatorName"]);

            // With search_period false and both bounds on 2 April, only the expense dated that day
            // comes back, and the one dated 9 April is left out.
            string day = Api.Post(Svc, "GetAllExpenseJSON", ("RequestID", Api.Admin), ("from_date", "2025-04-02"), ("to_date", "2025-04-02"), ("search_date", ""), ("search_period", "false"));
            Assert.Contains(first[1], day);
            Assert.DoesNotContain(second[1], day);
            // With search_period true, the whole April range is searched and the later expense
            // appears too.
            string period = Api.Post(Svc, "GetAllExpenseJSON", ("RequestID", Api.Admin), ("from_date", "2025-04-01"), ("to_date", "2025-04-30"), ("search_date", ""), ("search_period", "true"));
            Assert.Contains(second[1], period);
            // Summing Amount over every row of the session gives 250.25 + 100 = 350.25.
            Assert.Equal(350.25m, JsonDocument.Parse(BySession(title)).RootElement.EnumerateArray().Sum(e => e.GetProperty("Amount").GetDecimal()));
            Assert.Contains(first[1], Api.Post(Svc, "GetAllExpenseDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(first[1], Api.PostXml(Svc, "GetAllExpense", ("RequestID", Api.Admin)).ToString());
            // The unique title matches both expenses, so the search reports a count with code 0
            // instead of returning one id.
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));

            // An update echoes the same id and number it was created with, and the amount drops to
            // 300.
            Assert.Equal("Success~" + first[1] + "~" + first[2], Save(first[1], session, "2025/04/02 09:00:00 AM", "300"));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteExpense", ("expense_id", second[1]), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After the edit to 300 and the deletion of the 100 expense, the session sums to 300
            // alone.
            Assert.Equal(300m, JsonDocument.Parse(BySession(title)).RootElement.EnumerateArray().Sum(e => e.GetProperty("Amount").GetDecimal()));
            // With one match left, the search returns code 1 followed by that expense's id.
            Assert.Equal("1~" + first[1], Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            // Deleting an id a second time is refused because the row is gone.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteExpense", ("expense_id", second[1]), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Unknown_expense_and_user_without_rights_are_refused()
        {
            // A non-empty id that matches no record is refused as missing and is not created.
            Assert.Equal("Error~System cannot find the record", Save("no-such-expense", "", "2025/04/02 09:00:00 AM", "1"));
            // Only RequestID differs from the admin case, so the refusal comes from the
            // requester's rights.
            Assert.Equal("Error~No Access.", Save("", "", "2025/04/02 09:00:00 AM", "1", "NOBODY"));
            // PostFailing is used here because the list call answers a refused requester with a
            // failing response that carries the message, not with a '~' reply.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllExpenseDataJSON", ("RequestID", "NOBODY")));
        }
    }
}
