/*
 * Tests the vital-sign service in two passes: a standalone visit goes through save, listing,
 * search, update, lookup and delete, and a visit made through Claims for a newly saved patient has
 * two signs saved and read back with patient details. Save sends constant readings for every other
 * field and varies only id, visit, weight and the request id.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRVitalSignTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMRVitalSign.asmx";

        static string Save(string id, string visit, string weight, string requestId = Api.Admin) => Api.Post(Svc, "SaveVitalSign", ("sign_id", id),
            ("visit_id", visit), ("weight", weight), ("height", "170"), ("bmi", "22"), ("bsa", "1.8"), ("temperature", "98.6"), ("pulse", "72"),
            ("respiratory", "16"), ("systolic", "120"), ("diastolic", "80"), ("waist", "80"), ("oxygen", "98"), ("pain", "0"), ("status", "Normal"),
            ("vital_date", "2026/12/01 09:30:00 AM"), ("short_index", ""), ("map", "93"), ("pulse_pressure", "40"), ("type", ""), ("ft", "5"),
            ("ind", "7"), ("RequestID", requestId));

        [Fact]
        public void Vital_signs_are_saved_listed_updated_and_deleted()
        {
            // The weight is made unique so that it can serve as the search text and mark the row
            // in the listing.
            string visit = Api.Unique("VISIT"), weight = Api.Unique("6");
            string saved = Save("", visit, weight);
            Assert.StartsWith("Success~", saved);
            // Substring(8) drops the 8-character "Success~" prefix to leave the new sign's id.
            string id = saved.Substring(8);
            Assert.Contains(weight, Api.Post(Svc, "GetAllVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", weight), ("RequestID", Api.Admin)));

            // Appending "1" to the weight makes the updated row distinguishable from the first
            // save in the listing.
            Assert.Equal("Success~" + id, Save(id, visit, weight + "1"));
            Assert.Contains(weight + "1", Api.Post(Svc, "GetAllVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit)));
            Assert.Contains(id, Api.PostXml(Svc, "GetVitalSign", ("sign_id", id), ("RequestID", Api.Admin)).ToString());
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", visit, weight));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteVitalSign", ("sign_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteVitalSign", ("sign_id", id), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_visits_vital_signs_are_listed_and_read_back_with_its_patient()
        {
            var (_, location) = Claims.Station();
            // The patient id is the second '~'-separated part of the patient save answer.
            string name = Api.Unique("Daw "), patient = WebService_EMR_PatientDetailTests.Save("", Api.Unique("PN"), Api.Unique("SSI"), name).Split('~')[1];
            var (visit, visitNo) = Claims.Visit(location, patient: patient);
            string first = Save("", visit, "61").Substring(8), second = Save("", visit, "62").Substring(8);

            string rows = Api.Post(Svc, "GetAllVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit));
            Assert.Contains(first, rows);
            Assert.Contains(second, rows);
            // The listing must carry the patient's date of birth exactly as the patient detail
            // service gives it, as a "DateOfBirth" JSON member.
            string born = Api.PostXml(VisitRecords.Path + "WebService_EMR_PatientDetail.asmx", "GetPatientDetail", ("patient_id", patient), ("RequestID", Api.Admin))
                .Elements().First(e => e.Name.LocalName == "DateOfBirth").Value;
            Assert.Contains("\"DateOfBirth\": \"" + born + "\"", rows);
            Assert.Equal(name, Api.PostXml(Svc, "GetVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit)).Elements().First(e => e.Name.LocalName == "PatientName").Value);
            // GetAllVitalJSON is called with the Stock.HeadOffice request id and today's date, and
            // must include the second sign.
            Assert.Contains(second, Api.Post(Svc, "GetAllVitalJSON", ("RequestID", Stock.HeadOffice), ("from_date", DateTime.Today.ToString("yyyy-MM-dd")), ("to_date", ""),
                ("search_date", ""), ("search_period", "false")));

            var sign = Api.PostXml(Svc, "GetVitalSign", ("sign_id", first), ("RequestID", Api.Admin)).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            // The first sign, saved with weight 61, must come back with the constant pulse 72 and
            // systolic 120 from Save, the visit number from Claims.Visit and the patient's name.
            Assert.Equal(("61", "72", "120", visitNo, name), (sign["Weight"], sign["Pulse"], sign["Systolic"], sign["VisitNo"], sign["PatientName"]));
        }
    }
}
