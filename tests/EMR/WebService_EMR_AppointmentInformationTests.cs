/*
 * Books one appointment on a new clinic schedule, with a Monday slot as its schedule info, finds
 * the patient name in three listings and deletes the appointment twice.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_AppointmentInformationTests
    {
        /// <summary>
        /// Post sends every call to the appointment-information service through Clinic.Post.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_AppointmentInformation", method, f); }

        [Fact]
        public void Appointment_is_booked_on_a_schedule_listed_and_deleted()
        {
            var (schedule, station, doctor, speciality) = Clinic.Schedule();
            // The slot runs from 09:00 to 11:00, and the appointment below is set at 09:30 within
            // it.
            string info = Clinic.Id(Clinic.ScheduleInfo(schedule, "Monday", "09:00:00 AM", "11:00:00 AM"));
            string patient = Api.Unique("Patient");
            // The unique patient name is what the listings below are searched for.
            string id = Clinic.Id(Post("SaveAppointment", ("appointment_id", ""), ("ScheduleNo", schedule), ("scheduleInfo_id", info), ("Station_ID", station),
                ("doctor_id", doctor), ("speciallityID", speciality), ("create_date", "2026/12/10"), ("app_date", "2026/12/14"), ("app_time", "2026/12/14 09:30:00 AM"),
                ("patient_name", patient), ("status", "New"), ("ssno", "SS1"), ("remainder", "yes"), ("gender", "F"), ("age", "30"), ("contactNo", "09"),
                ("email", "p@x.org"), ("address", "Yangon"), ("description", "d"), ("RequestID", Api.Admin)));
            Assert.Contains(patient, Post("GetAllAppointmentJSON", ("RequestID", Api.Admin), ("from_date", "2026/12/01"), ("to_date", "2026/12/31"), ("search_period", "true")));
            // The schedule listing takes its date as day/month/year, unlike the year-first dates
            // sent to the other calls.
            Assert.Contains(patient, Clinic.Post("WebService_EMR_Schedule", "GetAllScheduleInfoForApointmentList", ("RequestID", Api.Admin), ("ScheduleID", schedule),
                ("ScheduleInfoID", info), ("from_date", "14/12/2026")));
            Assert.Contains(patient, Api.Post(Clinic.Svc + "WebService_EMR_AppointmentInformation.asmx", "GetAppointmentDetail", ("appointment_id", id), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteAppointment", ("appointment_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteAppointment", ("appointment_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
