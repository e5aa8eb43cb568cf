/*
 * Tests the HSA-3 letter service. A letter is saved for a unique visit and statement, then read
 * back as XML to check its generated number and clinic percentage. It is then updated, refused for
 * an unknown id and for a role without rights, and deleted. Save sends the same full field set for
 * create and update; only the id, visit, statement and request id vary. After deletion GetHSA3JSON
 * returns an empty array for that id.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_HSA3Tests
    {
        const string S = "WebService_EMR_HSA3";

        /// <summary>
        /// An empty id creates a letter and an existing id updates it; the test expects any other
        /// id to be refused as not found. Dates are sent as text in year/month/day form with a
        /// 12-hour clock, and approved_on is always today at nine in the morning.
        /// </summary>
        public static string Save(string id, string visit, string statement, string requestId = Api.Admin)
        {
            return Claims.Post(S, "SaveHSA3Letter", ("letter_id", id), ("user_id", Api.Admin), ("visit_id", visit), ("letter_type_id", "c64e34d3-0ee4-4c7e-99b1-bf78e5ff9c22"),
                ("status", "New"), ("approved_by_id", Api.Admin), ("approved_on", DateTime.Today.ToString("yyyy/MM/dd") + " 09:00:00 AM"), ("approval_remark", "ok"),
                ("dateOfAccident", "2026/11/02 08:00:00 AM"), ("claimantStatement", statement), ("natureOfInjury", "cut"), ("briefClinicalFinding", "stitched"),
                ("clinicPercentage", "20"), ("clinicPercentageWord", "twenty"), ("clinicConfirmDate", "2026/11/03 08:00:00 AM"), ("hoPercentage", ""),
                ("hoPercentageWord", ""), ("hoConfirmDate", ""), ("Statement_On", "2026/11/02 09:00:00 AM"), ("disablementtype_clinic", "Temporary"),
                ("disablementtype_HO", ""), ("RequestID", requestId));
        }

        [Fact]
        public void An_HSA3_letter_is_numbered_saved_found_and_deleted()
        {
            string visit = Api.Unique("V"), statement = Api.Unique("fell ");
            // The answer from Clinic.Id becomes the letter id used by every later call.
            string id = Clinic.Id(Save("", visit, statement));
            var letter = Api.PostXml(Clinic.Svc + S + ".asmx", "GetHSA3Letter", ("letter_id", id), ("RequestID", Api.Admin));
            // The number must be HSA-3-, then one or more zeros, then a number without a leading
            // zero, then a dash and the current year. For example, HSA-3-0012 followed by a dash
            // and the year would match.
            Assert.Matches("^HSA-3-0+[1-9][0-9]*-" + DateTime.Today.Year + "$", Billing.Field(letter, "LetterNo"));
            // This echoes the clinicPercentage of "20" that Save sends.
            Assert.Equal("20", Billing.Field(letter, "ClinicPercentage"));
            Assert.Contains(statement, Claims.Post(S, "GetHSA3JSON", ("RequestID", Api.Admin), ("letter_id", id)));

            // The update answers with the same id, and the next read shows the changed statement.
            Assert.Equal("Success~" + id, Save(id, visit, statement + " again"));
            Assert.Contains(statement + " again", Claims.Post(S, "GetHSA3JSON", ("RequestID", Api.Admin), ("letter_id", id)));
            Assert.Equal("Error~System cannot find the record", Save("no-such-letter", visit, statement));
            // A create without rights is refused with "No Access." rather than the permission
            // text.
            Assert.Equal("Error~No Access.", Save("", visit, statement, SYSTEM.SystemTestData.NoRights));

            Assert.Equal("Success~", Claims.Post(S, "DeleteHSA3", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Claims.Post(S, "DeleteHSA3", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Once the letter is deleted, it no longer appears, so the JSON read is an empty
            // array.
            Assert.Equal("[]", Claims.Post(S, "GetHSA3JSON", ("RequestID", Api.Admin), ("letter_id", id)));
        }
    }
}
