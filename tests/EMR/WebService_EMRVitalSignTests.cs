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
            string visit = Api.Unique("VISIT"), weight = Api.Unique("6");
            string saved = Save("", visit, weight);
            Assert.StartsWith("Success~", saved);
            string id = saved.Substring(8);
            Assert.Contains(weight, Api.Post(Svc, "GetAllVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", weight), ("RequestID", Api.Admin)));

            Assert.Equal("Success~" + id, Save(id, visit, weight + "1"));
            Assert.Contains(weight + "1", Api.Post(Svc, "GetAllVitalJSONByVisitNo", ("RequestID", Api.Admin), ("visit_id", visit)));
            Assert.Contains(id, Api.PostXml(Svc, "GetVitalSign", ("sign_id", id), ("RequestID", Api.Admin)).ToString());
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", visit, weight));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteVitalSign", ("sign_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteVitalSign", ("sign_id", id), ("RequestID", Api.Admin)));
        }
    }
}
