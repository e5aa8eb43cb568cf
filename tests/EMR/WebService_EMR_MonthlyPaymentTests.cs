/*
 * Builds monthly payments under one enrolled payment and checks that their balances add up. Two
 * months are saved, while a repeated month and a month outside the budget year are refused. The
 * rows are then listed with the payment number, the final balance is calculated, one month is
 * deleted and the balance is recalculated. Enrolment.Payment supplies the enrolled id and number
 * for the year returned by Enrolment.Year.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_MonthlyPaymentTests
    {
        const string S = "WebService_EMR_MonthlyPayment";

        /// <summary>
        /// enrolled_count and enrolled_diff are fixed; only the id, enrolled id, month and balance
        /// vary.
        /// </summary>
        static string Save(string id, string enrolled, string month, string balance)
        {
            return Claims.Post(S, "SaveMonthlyPayment", ("monthly_id", id), ("user_id", Api.Admin), ("month", month), ("enrolled_count", "90"),
                ("enrolled_id", enrolled), ("enrolled_diff", "10"), ("balance", balance), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Monthly_payments_add_up_to_the_final_balance()
        {
            var (station, _) = Claims.Station();
            int year = Enrolment.Year();
            var (enrolled, no) = Enrolment.Payment(station, year);
            string january = Clinic.Id(Save("", enrolled, year + "/01/01 12:00:00 AM", "1500"));
            Clinic.Id(Save("", enrolled, year + "/02/01 12:00:00 AM", "2500"));
            // Another day in January of the same year counts as the same month, so it is refused.
            Assert.Equal("Error~Duplicate Month.", Save("", enrolled, year + "/01/15 12:00:00 AM", "1"));
            // December of the previous year lies outside the budget year.
            Assert.Equal("Error~Current Month is not match with Budget Year.", Save("", enrolled, (year - 1) + "/12/01 12:00:00 AM", "1"));

            var rows = JsonDocument.Parse(Claims.Post(S, "GetAllMonthlyPaymentDataJSON_ByEnrolledPayment", ("RequestID", Api.Admin), ("enrolled_id", enrolled)))
                .RootElement.EnumerateArray().ToArray();
            // Only the two accepted months are stored, so the two refused saves added no rows.
            Assert.Equal(2, rows.Length);
            Assert.All(rows, r => Assert.Equal(no, r.GetProperty("EnrolledPaymentNo").GetString()));
            // The two balances, 1500 and 2500, add up to the reported 4000.00.
            Assert.Equal("Success~4000.00", Claims.Post(S, "CalculateFinalBalance", ("enrolled_id", enrolled), ("RequestID", Api.Admin)));
            var payment = Api.PostXml(Clinic.Svc + "WebService_EMR_EnrolledPayment.asmx", "GetEnrolledPayment", ("enrolled_id", enrolled), ("RequestID", Api.Admin));
            // The enrolled payment is read after the calculation, so its FinalPayment reflects the
            // state after that call.
            Assert.Equal("64000.00", Billing.Field(payment, "FinalPayment"));

            Assert.Equal("Success~", Claims.Post(S, "DeleteMonthlyPayment", ("monthly_id", january), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With January removed, only February's 2500 remains.
            Assert.Equal("Success~2500.00", Claims.Post(S, "CalculateFinalBalance", ("enrolled_id", enrolled), ("RequestID", Api.Admin)));
            // An update to an unknown id is refused as not found.
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", enrolled, year + "/03/01 12:00:00 AM", "1"));
        }
    }
}
