/*
 * Checks the cash flow dashboard by comparing totals before and after booking one income of 3000
 * and one expense of 1000 on one day inside a one-month window. Other records may already fall in
 * that window, so each assertion adds the booked amount to the total read before booking instead
 * of expecting a fixed value. Book creates a session of the given kind first and then an entry in
 * it, because the entry needs the session id.
 */
using System.Text.Json;
using Xunit;
using static BRARETRO.Tests.EMR.Billing;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMR_CashFlow_DashBoardTests
    {
        const string S = "Webservice_EMR_CashFlow_DashBoard";
        /// <summary>
        /// The month window as request fields, passed first to both JSON dashboard reads.
        /// </summary>
        static readonly (string, string)[] May = { ("startdate", "2031-05-01"), ("enddate", "2031-05-31") };

        /// <summary>
        /// Adds up every val of the rows for one status that fall on the day Book posts to, so rows
        /// for other days in the window are left out.
        /// </summary>
        static decimal Day(string type)
        {
            string json = Post(S, "GetCashFlowListByMonthlyDashBoard", May[0], May[1], ("status", type), ("RequestID", Api.Admin));
            return JsonDocument.Parse(json).RootElement.EnumerateArray().Where(d => d.GetProperty("invoicedate").GetString() == "10-05-2031")
                .Sum(d => d.GetProperty("val").GetDecimal());
        }

        /// <summary>
        /// Adds up one column over all monthly XML rows, parsing each value as a decimal.
        /// </summary>
        static decimal Month(string column)
        {
            var rows = Api.PostXml(Svc + S + ".asmx", "GetAllMonthlyCashFlow", ("from_date", "2031-05-01"), ("to_date", "2031-05-31"), ("RequestID", Api.Admin));
            return rows.Elements().Select(r => Field(r, column)).Select(decimal.Parse).Sum();
        }

        /// <summary>
        /// kind builds the service, method and field names, so "Income" gives
        /// WebService_FinIncomeSession, SaveIncomeSession and fields such as income_id and
        /// income_on.
        /// </summary>
        static string Book(string kind, string amount)
        {
            string session = Id(Post("WebService_Fin" + kind + "Session", "Save" + kind + "Session", ("session_id", ""), ("user_id", Api.Admin),
                ("code", Api.Unique("S")), ("title", Api.Unique(kind + " ")), ("desc", ""), ("acc_code", "1"), ("seq", "1"), ("search", ""), ("RequestID", Api.Admin)));
            string low = kind.ToLower();
            Id(Post("WebService_Fin" + kind, "Save" + kind, (low + "_id", ""), ("user_id", Api.Admin), ("code", "CASH"), (low + "_on", "2031/05/10 10:00:00 AM"),
                ("desc", ""), (low + "_no", ""), ("session_id", session), ("operator_id", Api.Admin), ("customer_id", ""), ("supplier_id", ""), ("status", "New"),
                ("note", ""), ("seq", "1"), ("key", ""), ("amount", amount), ("RequestID", Api.Admin)));
            return session;
        }

        [Fact]
        public void Incomes_and_expenses_are_summed_by_day_month_and_session()
        {
            decimal income = Day("Income"), expense = Day("Expense"), net = Month("NetCash");
            Book("Income", "3000");
            Book("Expense", "1000");
            Assert.Equal(income + 3000, Day("Income"));
            Assert.Equal(expense + 1000, Day("Expense"));
            // Net cash moves by income minus expense: 3000 - 1000 = 2000.
            Assert.Equal(net + 2000, Month("NetCash"));

            var sessions = JsonDocument.Parse(Post(S, "GetCashFlowSessionListByMonthlyDashBoard", May[0], May[1], ("RequestID", Api.Admin))).RootElement;
            // The per values of all sessions must add up to 100; precision 0 rounds both sides to
            // whole numbers, so small rounding in the shares still passes.
            Assert.Equal(100m, sessions.EnumerateArray().Sum(s => s.GetProperty("per").GetDecimal()), 0);
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            // For the NoRights id the call goes through PostFailing, and its text must contain No
            // Access.
            Assert.Contains("No Access.", Api.PostFailing(Svc + S + ".asmx", "GetAllMonthlyCashFlow", ("from_date", ""), ("to_date", ""),
                ("RequestID", SYSTEM.SystemTestData.NoRights)));
        }
    }
}
