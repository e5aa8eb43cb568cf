/*
 * Drives the claim API through one enrolled clinic: a capitation station and an enrolment payment
 * are set up, the first payment is requested, and the API's list, lookup-by-code and clinic-detail
 * methods are then checked against it. Answer unwraps each reply into its response code and its
 * data string, so every assertion compares one of those two parts.
 */
using System.Text.Json;
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_ClaimAPITests
    {
        const string S = "/Modules/EMR/WebServices/WebService_ClaimAPI.asmx";

        // The API answers { ResponseData: <json>, ResponseInfo: { Code, Message } }: (code, data).
        static (string, string) Answer(string method, params (string, string)[] fields)
        {
            var answer = JsonDocument.Parse(Api.Post(S, method, fields)).RootElement;
            // ResponseInfo arrives as a JSON string rather than an object, so it is parsed a
            // second time before Code is read.
            var info = JsonDocument.Parse(answer.GetProperty("ResponseInfo").GetString()).RootElement;
            return (info.GetProperty("Code").GetString(), answer.GetProperty("ResponseData").GetString());
        }

        [Fact]
        public void Requested_enrolled_payments_are_listed_and_found_by_their_code()
        {
            string clinic = Api.Unique("Enrolled clinic");
            var (station, _) = Claims.Station("Capitation", clinic);
            var (enrolled, no) = Enrolment.Payment(station, Enrolment.Year());
            Assert.Equal("Success~", Claims.Post("WebService_EMR_EnrolledPayment", "do_request_payment_first", ("enrolled_id", enrolled), ("from_date", Claims.From),
                ("to_date", Claims.To), ("RequestID", Api.Admin)));

            // The listing for this range must hold exactly one payment, coded as the payment
            // number plus "-1" for the first payment, while the later range checked below must
            // give an empty array.
            var (code, data) = Answer("GetEnrolledList", ("ClinicName", clinic), ("FromDate", "2026-11-10"), ("ToDate", "2026-11-20"));
            Assert.Equal("0", code);
            var row = Assert.Single(JsonDocument.Parse(data).RootElement.EnumerateArray());
            Assert.Equal(no + "-1", row.GetProperty("PaymentNoCode").GetString());
            Assert.Equal("1st Payment", row.GetProperty("ReimbursementType").GetString());
            Assert.Equal(10000m, decimal.Parse(row.GetProperty("ReimbursementAmount").GetString()));
            Assert.Equal("[]", Answer("GetEnrolledList", ("ClinicName", clinic), ("FromDate", "2026-12-01"), ("ToDate", "2026-12-31")).Item2);

            (code, data) = Answer("GetEnrollPaymentDataByNo", ("EnrollPaymentCodeNo", no + "-1"));
            Assert.Equal("0", code);
            Assert.Contains("1st Payment", data);
            Assert.Contains(clinic, data);
            // An unknown payment code is answered with code "107", and so is an unknown letter
            // number below.
            Assert.Equal("107", Answer("GetEnrollPaymentDataByNo", ("EnrollPaymentCodeNo", "no-such-code")).Item1);

            // Get_ClinicDetail is keyed by the station's code, read from the station service, and
            // answers with code "200" rather than "0".
            string stationCode = Billing.Field(Api.PostXml(Clinic.Svc + "WebService_EMR_Station.asmx", "GetStation", ("station_id", station), ("RequestID", Api.Admin)), "StationCode");
            (code, data) = Answer("Get_ClinicDetail", ("clinic_code", stationCode), ("from_date", "01/11/2026"), ("to_date", "30/11/2026"));
            Assert.Equal("200", code);
            Assert.Equal(clinic, JsonDocument.Parse(data).RootElement.GetProperty("ClinicName").GetString());
            Assert.Equal("107", Answer("GetHSA3Data", ("letter_no", "no-such-letter")).Item1);
        }
    }
}
