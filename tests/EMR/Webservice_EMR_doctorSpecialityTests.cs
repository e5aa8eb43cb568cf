/*
 * Links a new doctor to a new speciality through the doctor speciality service, checks that the
 * doctor's list shows the speciality title, then deletes the link. The doctor and speciality come
 * from Clinic helpers and must exist before the link is saved.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMR_doctorSpecialityTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("Webservice_EMR_doctorSpeciality", method, f); }

        [Fact]
        public void A_doctor_gets_and_loses_a_speciality()
        {
            string doctor = Clinic.Doctor(Api.Unique("Dr")), title = Api.Unique("Neuro"), speciality = Clinic.Speciality(title);
            string id = Clinic.Id(Post("SavedoctorSpeciality", ("doc_spe_id", ""), ("user_id", Api.Admin), ("doc_id", doctor), ("spe_id", speciality), ("RequestID", Api.Admin)));
            // The list by doctor shows the linked speciality by its title.
            Assert.Contains(title, Post("GetAlldoctorSpecialityDataJSONbyUOMID", ("doc_id", doctor), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeletedoctorSpeciality", ("doc_spe_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Once the only link is deleted, the doctor's list is the empty JSON array.
            Assert.Equal("[]", Post("GetAlldoctorSpecialityDataJSONbyUOMID", ("doc_id", doctor), ("RequestID", Api.Admin)));
            // A second delete of the same link must report it as missing.
            Assert.Equal("Error~We can't find", Post("DeletedoctorSpeciality", ("doc_spe_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
