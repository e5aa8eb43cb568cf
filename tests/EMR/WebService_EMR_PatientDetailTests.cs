/*
 * Runs a patient record through create, two duplicate refusals, single and detail search, update,
 * refusal of an unknown id, and delete. It then checks that a user for ROLE-NONE is refused
 * saving, searching and deleting. Save builds the full field list from Blank, Flags and a fixed
 * set of values, so calls differ only in id, patient number, SSI number, name and request id. The
 * id parsed from the first save answer feeds every later call.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_PatientDetailTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_PatientDetail.asmx";
        /// <summary>
        /// These fields are sent as empty strings on every save, so each one is present in the
        /// request even when it has no value.
        /// </summary>
        static readonly string[] Blank = { "mrd_type", "m_name", "l_name", "guardian", "dob_dd", "dob_mm", "dob_yyyy",
            "vip_patient_type", "title", "blood", "IDType", "nation", "language", "occupation", "patientType", "religion",
            "addressNo", "building", "lane", "road", "area", "township", "district", "state", "country", "c_code", "residential_ph",
            "email", "receive_new", "national_id", "reg_by", "location_id", "reg_status", "insurance_id",
            "establishment", "establishment_address", "employer_ph", "employer_code", "isRetire" };

        /// <summary>
        /// One fixed timestamp serves as the registration date and both active dates.
        /// </summary>
        const string On = "2026/12/01 09:30:00 AM";
        /// <summary>
        /// Flag fields, each sent as "false".
        /// </summary>
        static readonly string[] Flags = { "IsDOBapproxi", "buddish_date", "IsVip", "IsAnony", "IsInter_req", "district_edit" };

        // A new patient (id "") or a change to one; answers "Success~<PatientID>~<PatientNo>".
        public static string Save(string id, string patientNo, string ssiNo, string name, string requestId = Api.Admin) => Api.Post(Svc, "SavePatientDetail",
            Blank.Select(f => (f, "")).Concat(Flags.Select(f => (f, "false"))).Concat(new[] { ("patient_id", id), ("user_id", Api.Admin), ("patient_no", patientNo), ("perSSI_no", ssiNo),
            ("f_name", name), ("gender", "Female"), ("DOB", "1990/05/01 12:00:00 AM"), ("reg_on", On), ("active_from", On), ("active_to", On), ("phone", "0912345"), ("father_name", "U Ba"),
            ("RequestID", requestId) }).ToArray());

        [Fact]
        public void Patient_is_saved_found_updated_and_deleted()
        {
            string no = Api.Unique("PN"), ssi = Api.Unique("SSI"), name = Api.Unique("Daw ");
            string saved = Save("", no, ssi, name);
            Assert.StartsWith("Success~", saved);
            // The answer has the form Success~id~number, so the second part is the patient id.
            string id = saved.Split('~')[1];
            // A new patient with an existing SSI number is refused.
            Assert.Equal("Error~SSI No. duplicated!", Save("", Api.Unique("PN"), ssi, name));
            // Reusing the patient number with a fresh SSI number gets the same SSI message.
            Assert.Equal("Error~SSI No. duplicated!", Save("", no, Api.Unique("SSI"), name));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Contains(name, Api.Post(Svc, "SearchAllPatientDetailJSON", ("RequestID", Api.Admin), ("searchText", ssi)));

            // Only the prefix is fixed, because the answer also carries the patient number.
            Assert.StartsWith("Success~" + id, Save(id, no, ssi, name + " Mya"));
            Assert.Contains(name + " Mya", Api.PostXml(Svc, "GetPatientDetail", ("patient_id", id), ("RequestID", Api.Admin)).ToString());
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", no, ssi, name));

            Assert.Equal("Success~", Api.Post(Svc, "DeletePatientDetail", ("patient_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After deletion the single search reports zero records.
            Assert.Equal("0~Found 0 record(s).", Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            // A user for ROLE-NONE is used here instead of the shared no-rights id used by the
            // other tests.
            string user = Clinic.User("ROLE-NONE"), ssi = Api.Unique("SSI");
            Assert.Equal("Error~No Access.", Save("", Api.Unique("PN"), ssi, "Daw Hla", user));
            // The search refusal is read through PostFailing, and only "No Access." in its text is
            // checked.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "do_single_search", ("search_text", ssi), ("RequestID", user)));
            // The id is made up, yet the rights refusal is expected rather than a not-found error.
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeletePatientDetail", ("patient_id", "x"), ("user_id", user), ("RequestID", user)));
        }
    }
}
