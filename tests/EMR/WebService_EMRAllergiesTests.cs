/*
 * Covers the allergy service twice: once through the shared VisitRecords round trip, passing the
 * allergy type as an extra field, and once with a user created under the ROLE-NONE role.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRAllergiesTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMRAllergies.asmx";

        [Fact]
        public void Allergy_is_saved_found_updated_and_deleted() =>
            VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRAllergies", "Allergie", "allergie_id", "note_on", "allergie", "Allergies", ("allergy_type_id", "AT-1"));

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            string saved = Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User", ("sysuser_id", ""), ("user_id", Api.Admin),
                ("sysuser_code", Api.Unique("N")), ("sysuser_name", "No Rights"), ("dept_id", ""), ("station_id", ""), ("role_id", "ROLE-NONE"),
                ("password", "x"), ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""),
                ("is_login", ""), ("device_type", ""), ("address", ""), ("NRC", ""));
            // Save_User answers with the 8-character "Success~" prefix before the new user's id,
            // which the calls below send as both user_id and RequestID.
            string user = saved.Substring(8);
            Assert.Equal("Error~No Access.", Api.Post(Svc, "SaveAllergie", ("allergie_id", ""), ("user_id", user),
                ("visit_id", "V"), ("note_on", ""), ("allergy_type_id", ""), ("allergie", "x"), ("RequestID", user)));
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteAllergie", ("allergie_id", "x"), ("user_id", user), ("RequestID", user)));
            // The listing is read through PostFailing rather than Post, and only the "No Access."
            // text in its reply is checked.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllAllergieJSON", ("RequestID", user)));
        }
    }
}
