/*
 * Links one new station to a doctor, a location, a user and a speciality. It checks that duplicate
 * doctor and user links are refused, reads every link back from both sides, then deletes the
 * doctor link.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_StationRelationTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_StationRelation", method, f); }

        [Fact]
        public void A_station_gets_its_users_locations_doctors_and_specialities()
        {
            // Clinic.Station returns a tilde reply, so Clinic.Id is needed to get its id. The
            // other Clinic helpers here return ids directly.
            string station = Clinic.Id(Clinic.Station(Api.Unique("Clinic")));
            string doctor = Clinic.Doctor(Api.Unique("Dr")), location = Clinic.Location(Api.Unique("Ward")), speciality = Clinic.Speciality(Api.Unique("S"));
            string user = Clinic.User("ROLE-NONE");

            // This link id is kept so the same link can be deleted at the end.
            string stationDoctor = Clinic.Id(Post("SaveStationDoctor", ("stationdoctor_id", ""), ("user_id", Api.Admin), ("station_id", station), ("doctor_id", doctor), ("RequestID", Api.Admin)));
            // Linking the same doctor to the same station a second time is refused.
            Assert.Equal("Error~Duplicate Doctors!", Post("SaveStationDoctor", ("stationdoctor_id", ""), ("user_id", Api.Admin), ("station_id", station), ("doctor_id", doctor), ("RequestID", Api.Admin)));
            Clinic.Id(Post("SaveStationLocation", ("stationlocation_id", ""), ("user_id", Api.Admin), ("station_id", station), ("location_id", location), ("isStockInOutwareHouse", "true"), ("RequestID", Api.Admin)));
            // Here user_id is the user being linked to the station. The call sends no separate id
            // for whoever makes the change.
            Clinic.Id(Post("SaveStationUser", ("stationuser_id", ""), ("station_id", station), ("user_id", user), ("RequestID", Api.Admin)));
            Assert.Equal("Error~Duplicate Users!", Post("SaveStationUser", ("stationuser_id", ""), ("station_id", station), ("user_id", user), ("RequestID", Api.Admin)));
            Clinic.Id(Post("SaveStationSpeciality", ("stationspeciality_id", ""), ("user_id", Api.Admin), ("station_id", station), ("speciality_id", speciality), ("RequestID", Api.Admin)));

            Assert.Contains(doctor, Post("GetAllStationDoctorDataJSONbyStation", ("station_id", station), ("RequestID", Api.Admin)));
            Assert.Contains(station, Post("GetAllStationDoctorDataJSONbyDoctor", ("doctor_id", doctor), ("RequestID", Api.Admin)));
            // The location listing is filtered by location_type, and the Hospital filter still
            // includes the new location.
            Assert.Contains(location, Post("GetAllStationLocationDataJSONbyStation", ("station_id", station), ("location_type", "Hospital"), ("RequestID", Api.Admin)));
            Assert.Contains("\"UserName\":\"Clinic User\"", Post("GetAllStationUserDataJSONbyStation", ("station_id", station), ("RequestID", Api.Admin)));
            // Station membership can also be read from the user's side, by sysuser_id.
            Assert.Contains(station, Post("GetAllStationDataJSONbyUser", ("sysuser_id", user), ("RequestID", Api.Admin)));
            Assert.Contains(speciality, Post("GetAllStationSpecialityDataJSONbyStation", ("station_id", station), ("RequestID", Api.Admin)));
            Assert.Contains(station, Api.Post(Clinic.Svc + "WebService_EMR_StationRelation.asmx", "GetStationByLocationID", ("location_id", location), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteStationDoctor", ("stationdoctor_id", stationDoctor), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(doctor, Post("GetAllStationDoctorDataJSONbyStation", ("station_id", station), ("RequestID", Api.Admin)));
            // A link id that does not exist gives the not-found error.
            Assert.Equal("Error~We can't find", Post("DeleteStationUser", ("stationuser_id", "none"), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
