/*
 * Drives the patient-letter web service over HTTP and reads its tilde-separated replies, whose
 * first field is Success or Error. A shared Save helper posts SavePatientLetter with every
 * optional form field blank. The first fact uses that helper to take one letter through creation,
 * lookups, update, refusal of an overlapping second letter and deletion. The steps depend on their
 * order: the id comes from the first save, and the delete has to come after the lookups and before
 * the final CheckVisitID. The second fact checks that a caller with no role is refused.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_PatientLetterTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_PatientLetter.asmx";
        const string DischargeLetter = "f757a85e-22b9-4aee-9cf6-600118a518f3";
        /// <summary>
        /// Every save sends these form fields as empty strings. Save puts them ahead of its own
        /// pairs, so a name in both lists would be posted twice.
        /// </summary>
        static readonly string[] Blank = { "approved_by_id", "approval_remark", "helper_name", "helper_id", "letter_on", "cause_of_death", "next_of_kin",
            "relationship", "referralStation", "checkDate", "returnToWorkDate", "HSA2Type", "expectedBirthDate", "beforeBirthFromDate", "beforeBirthToDate",
            "actualBirthDate", "noOfBaby", "afterBirthFromDate", "afterBirthToDate", "adoptedDate", "childAgeMonth", "childAgeDay", "adoptedFromDate",
            "adoptedToDate", "wifeExpBirthDate", "wifeBirthDate", "wifeNoOfBaby", "paternityFromDate", "paternityToDate", "val_ChkHSA1", "hsa2_birth_type",
            "disablementByClinic", "confirmDateByClinic", "disablementByHO", "confirmDateByHO", "isEdited", "ward_id", "provisional_diagnosis",
            "clinical_findings", "accidental_date", "revisit_date", "hsa1_duration_days" };

        /// <summary>
        /// An empty id creates a letter and the reply is "Success~&lt;new id&gt;". An existing id
        /// updates that letter and the reply is "Success~&lt;id&gt;~". The caller whose rights are
        /// checked is requestId, while user_id is always the admin.
        /// </summary>
        public static string Save(string id, string visit, string type, string title, string from, string to, string requestId = Api.Admin) => Api.Post(Svc, "SavePatientLetter",
            Blank.Select(f => (f, "")).Concat(new[] { ("letter_id", id), ("user_id", Api.Admin), ("visit_id", visit), ("letter_type_id", type),
            ("title", title), ("body", "rest at home"), ("status", "New"), ("approved_on", "2026/12/01 09:30:00 AM"), ("is_need_helper", "false"),
            ("fromdate", from), ("todate", to), ("check_revisit", "false"), ("check_revisitno", "false"), ("RequestID", requestId) }).ToArray());

        [Fact]
        public void Letter_is_saved_found_updated_and_deleted()
        {
            string visit = Api.Unique("VISIT"), title = Api.Unique("letter ");
            string saved = Save("", visit, DischargeLetter, title, "2026/12/01 09:30:00 AM", "2026/12/03 09:30:00 AM");
            Assert.StartsWith("Success~", saved);
            // The new letter's id is the second tilde field of the create reply.
            string id = saved.Split('~')[1];
            Assert.Contains("\"LetterNo\": \"DC-", Api.Post(Svc, "GetPatientLetterJSON", ("RequestID", Api.Admin), ("letter_id", id)));
            Assert.Equal(id, Api.Post(Svc, "CheckVisitID", ("visit_id", visit), ("letter_type_id", DischargeLetter)));
            // The reply "1~<id>" means exactly one record matched. The unique title makes that
            // single hit certain.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", title), ("RequestID", Api.Admin)));
            Assert.Contains(title, Api.Post(Svc, "GetAllPatientLetterJSON", ("RequestID", Api.Admin)));

            // An update reply ends with a trailing tilde, which a create reply does not.
            Assert.Equal("Success~" + id + "~", Save(id, visit, DischargeLetter, title + " changed", "2026/12/01 09:30:00 AM", "2026/12/03 09:30:00 AM"));
            Assert.Contains(title + " changed", Api.PostXml(Svc, "GetPatientLetter", ("letter_id", id), ("RequestID", Api.Admin)).ToString());
            // A save with an id that matches no record is refused. It does not fall back to
            // creating a new letter.
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", visit, DischargeLetter, title, "", ""));
            // a second letter of the visit whose days fall in the first one's
            Assert.Equal("Error~Already Applied!", Save("", visit, DischargeLetter, title, "2026/12/02 09:30:00 AM", ""));

            Assert.Equal("Success~", Api.Post(Svc, "DeletePatientLetter", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Once the letter is deleted, CheckVisitID returns an empty string for that visit and
            // letter type.
            Assert.Equal("", Api.Post(Svc, "CheckVisitID", ("visit_id", visit), ("letter_type_id", DischargeLetter)));
            // Deleting the same id again gives the not-found error instead of a second success.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePatientLetter", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_user_without_rights_is_refused()
        {
            // The caller is passed only as requestId, yet the save is refused with No Access.
            Assert.Equal("Error~No Access.", Save("", Api.Unique("VISIT"), DischargeLetter, "t", "", "", Clinic.User("ROLE-NONE")));
        }
    }
}
