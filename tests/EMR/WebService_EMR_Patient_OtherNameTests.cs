/*
 * Drives the patient other-name service through one alias. The alias is created, listed, renamed
 * in place, deleted, and then refused on a second delete.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_Patient_OtherNameTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_Patient_OtherName.asmx";

        /// <summary>
        /// Every alias part except the first name is fixed. The patient id is a unique string, so
        /// each run's listing holds only its own rows.
        /// </summary>
        static string Save(string id, string patient, string first) => Api.Post(Svc, "SavePatientOtherName", ("patient_otherName_id", id),
            ("user_id", Api.Admin), ("patient_id", patient), ("aliastype", "Alias"), ("f_name", first), ("m_name", "M"), ("l_name", "L"),
            ("title", "Mr"), ("RequestID", Api.Admin));

        [Fact]
        public void Other_name_is_saved_listed_updated_and_deleted()
        {
            string patient = Api.Unique("P"), first = Api.Unique("Name");
            string saved = Save("", patient, first);
            Assert.StartsWith("Success~", saved);
            // Substring(8) drops the eight characters of "Success~" and leaves the new id.
            string id = saved.Substring(8);
            Assert.Contains(first, Api.Post(Svc, "GetAllPatientOtherNameDataJSONbyPatientID", ("patient_id", patient), ("RequestID", Api.Admin)));

            Assert.StartsWith("Success~", Save(id, patient, first + "B"));
            string list = Api.Post(Svc, "GetAllPatientOtherNameDataJSONbyPatientID", ("patient_id", patient), ("RequestID", Api.Admin));
            Assert.Contains(first + "B", list);
            // Saving with an existing id replaces the row. The listing still has exactly one
            // element, not two.
            Assert.Single(System.Text.Json.JsonDocument.Parse(list).RootElement.EnumerateArray());

            // DeletePatientOtherName takes the alias id under the key patient_id.
            Assert.Equal("Success~", Api.Post(Svc, "DeletePatientOtherName", ("patient_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("[]", Api.Post(Svc, "GetAllPatientOtherNameDataJSONbyPatientID", ("patient_id", patient), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePatientOtherName", ("patient_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
