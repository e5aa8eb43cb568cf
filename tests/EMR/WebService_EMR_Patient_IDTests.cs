/*
 * Drives the patient identifier service. Save posts an NRC-type identifier that has a fixed active
 * range. The first fact registers a patient through WebService_EMR_PatientDetailTests.Save, then
 * saves, lists, renumbers and deletes one identifier for that patient. The second fact checks the
 * refusals, then looks patients up by number through GetPatientInfoByPatientNo.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_Patient_IDTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_Patient_ID.asmx";

        static string Save(string id, string patient, string no, string requestId = Api.Admin) => Api.Post(Svc, "SavePatientID", ("patient_ID_id", id),
            ("user_id", Api.Admin), ("patient_id", patient), ("id_no", no), ("id_type", "NRC"), ("active_from", "2026/01/01"), ("active_to", "2030/12/31"), ("RequestID", requestId));

        [Fact]
        public void Identifier_is_saved_listed_and_deleted()
        {
            // The second tilde field of the patient-detail reply is the new patient's id.
            string patient = WebService_EMR_PatientDetailTests.Save("", Api.Unique("PN"), Api.Unique("SSI"), Api.Unique("Daw ")).Split('~')[1], no = Api.Unique("12/KMY(N)");
            string id = Clinic.Id(Save("", patient, no));
            // This listing takes the patient id under the key visit_id.
            string rows = Api.Post(Svc, "GetAllPatientIDDataJSONbyPatientID", ("visit_id", patient), ("RequestID", Api.Admin));
            Assert.Contains(no, rows);
            // The active_to value is sent with slashes and comes back in the listing with dashes.
            Assert.Contains("2030-12-31", rows);
            Assert.Equal("Success~" + id, Save(id, patient, no + "-2"));
            Assert.Contains(no + "-2", Api.Post(Svc, "GetAllPatientIDDataJSONbyPatientID", ("visit_id", patient), ("RequestID", Api.Admin)));
            // DeletePatientID takes the identifier's own id, even though its key is named
            // patient_id.
            Assert.Equal("Success~", Api.Post(Svc, "DeletePatientID", ("patient_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With the only identifier gone, the patient's listing is the empty JSON array.
            Assert.Equal("[]", Api.Post(Svc, "GetAllPatientIDDataJSONbyPatientID", ("visit_id", patient), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Missing_records_unknown_numbers_and_users_without_rights_are_refused()
        {
            // An id that matches no record is refused, so the placeholder patient and number are
            // never saved.
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", "p", "n"));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePatientID", ("patient_id", "no-such-id"), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            string user = Clinic.User("ROLE-NONE");
            // The rights check goes by requestId. That user is refused for both save and delete.
            Assert.Equal("Error~No Access.", Save("", "p", "n", user));
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeletePatientID", ("patient_id", "x"), ("user_id", user), ("RequestID", user)));

            // an SSN number the SSB does not know: the patient registered under it, else a request to register
            string ssi = Api.Unique("SSI"), patient = WebService_EMR_PatientDetailTests.Save("", Api.Unique("PN"), ssi, "Daw Hla").Split('~')[1];
            // A number belonging to a registered patient gives a reply that ends with that
            // patient's id, the name saved at registration, and Female.
            Assert.EndsWith("~" + patient + "~Daw Hla~Female", Api.Post(Svc, "GetPatientInfoByPatientNo", ("PatientNo", ssi), ("RequestID", Api.Admin), ("LocationID", "")));
            string unknown = Api.Post(Svc, "GetPatientInfoByPatientNo", ("PatientNo", Api.Unique("SSI")), ("RequestID", Api.Admin), ("LocationID", ""));
            Assert.StartsWith("Error~ ", unknown);
            // A number nobody holds gives exactly two tilde fields: "Error" and a message that
            // starts with a space.
            Assert.Equal(2, unknown.Split('~').Length);
        }
    }
}
