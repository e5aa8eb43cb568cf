/*
 * Checks that a schedule with a Monday slot is listed and offered for appointments when the filter
 * is its station, doctor and speciality. After the schedule is deleted, it is no longer listed.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_ScheduleTests
    {
        /// <summary>
        /// Sends a call to the schedule service through Clinic.Post.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_Schedule", method, f); }

        [Fact]
        public void Schedule_offers_its_times_for_appointments_and_is_deleted()
        {
            // Clinic.Schedule returns the new schedule's id together with the station, doctor and
            // speciality it was made for.
            var (schedule, station, doctor, speciality) = Clinic.Schedule();
            string info = Clinic.Id(Clinic.ScheduleInfo(schedule, "Monday", "09:00:00 AM", "11:00:00 AM"));
            Assert.Contains(schedule, Post("GetAllScheduleJSON", ("RequestID", Api.Admin)));
            // The dates are sent day first. The range runs seven days, so it always contains a
            // Monday for the slot to fall on.
            Assert.Contains(info, Post("GetAllScheduleInfoForApointment", ("RequestID", Api.Admin), ("from_date", "14/12/2026"), ("to_date", "20/12/2026"),
                ("stationID", station), ("DoctorID", doctor), ("SpecialityID", speciality)));

            Assert.Equal("Success~", Post("DeleteSchedule", ("schedule_id", schedule), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(schedule, Post("GetAllScheduleJSON", ("RequestID", Api.Admin)));
            // A second delete of the same schedule gives the not-found error.
            Assert.Equal("Error~We can't find", Post("DeleteSchedule", ("schedule_id", schedule), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
