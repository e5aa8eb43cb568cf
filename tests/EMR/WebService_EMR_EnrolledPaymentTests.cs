/*
 * Follows an enrolled payment for one station and budget year through lookup, three list or search
 * calls, a rejected duplicate year, a first-payment request, deletion and a refused save.
 * Enrolment.Payment creates the record and returns its id and number. GetEnrolledPayment is read
 * as XML twice, so the request's effect can be seen on the same row. The order matters: the
 * duplicate check needs the record to exist, and the no-access save runs last, after deletion.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_EnrolledPaymentTests
    {
        const string S = "WebService_EMR_EnrolledPayment";

        [Fact]
        public void An_enrolled_payment_is_saved_found_requested_and_deleted()
        {
            var (station, _) = Claims.Station();
            int year = Enrolment.Year();
            var (id, no) = Enrolment.Payment(station, year);
            var found = Api.PostXml(Clinic.Svc + S + ".asmx", "GetEnrolledPayment", ("enrolled_id", id), ("RequestID", Api.Admin));
            Assert.Equal(no, Billing.Field(found, "EnrolledPaymentNo"));
            Assert.Contains(no, Claims.Post(S, "GetAllEnrolledPaymentDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Claims.Post(S, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            // Only a from date of today is given and search_period is "false", so the listing is
            // asked for records from today.
            Assert.Contains(no, Claims.Post(S, "GetAllEnrolledPaymentJSON", ("RequestID", Api.Admin), ("from_date", DateTime.Today.ToString("yyyy-MM-dd")),
                ("to_date", ""), ("search_period", "false")));

            // Same station and year as the created payment, so the save is refused as a duplicate
            // budget year.
            Assert.Equal("Error~Duplicate Budget Year.", Claims.Post(S, "SaveEnrolledPayment", ("enrolled_id", ""), ("user_id", Api.Admin), ("clinic_id", station),
                ("enrolled_person", "1"), ("budget_year", year + "/06/01 12:00:00 AM"), ("budget_per_person", "1"), ("sf_percent_budget", "1"),
                ("tf_percent_budget", "1"), ("total_budget", "1"), ("final_payment", "0"), ("remark", ""), ("RequestID", Api.Admin)));

            // The first-payment request changes the stored row. The record is fetched again
            // because found still holds the earlier XML.
            Assert.Equal("Success~", Claims.Post(S, "do_request_payment_first", ("enrolled_id", id), ("from_date", Claims.From), ("to_date", Claims.To), ("RequestID", Api.Admin)));
            found = Api.PostXml(Clinic.Svc + S + ".asmx", "GetEnrolledPayment", ("enrolled_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Requested", Billing.Field(found, "Status_First"));
            // The first-payment code is the payment number with "-1" appended, so a payment
            // numbered P7 would carry P7-1.
            Assert.Equal(no + "-1", Billing.Field(found, "Code_First"));
            // An unknown id makes the last-payment request fail and leaves the created record
            // untouched.
            Assert.Equal("Error~We can't find", Claims.Post(S, "do_request_payment_last", ("enrolled_id", "no-such-id"), ("from_date", Claims.From),
                ("to_date", Claims.To), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Claims.Post(S, "DeleteEnrolledPayment", ("enrolled_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After deletion the single search reports zero matches, with an answer that starts
            // "0~Found 0".
            Assert.StartsWith("0~Found 0", Claims.Post(S, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            // The no-rights request id comes from the system test data. This service refuses with
            // "No Access." rather than the permission wording that other services use.
            Assert.Equal("Error~No Access.", Claims.Post(S, "SaveEnrolledPayment", ("enrolled_id", ""), ("user_id", Api.Admin), ("clinic_id", station),
                ("enrolled_person", "1"), ("budget_year", year + "/06/01 12:00:00 AM"), ("budget_per_person", "1"), ("sf_percent_budget", "1"),
                ("tf_percent_budget", "1"), ("total_budget", "1"), ("final_payment", "0"), ("remark", ""), ("RequestID", SYSTEM.SystemTestData.NoRights)));
        }
    }
}
