/*
 * Checks that time slots on one weekday of a schedule may not overlap, while the same times on
 * another weekday are allowed. It also checks that deleting a slot removes it from the schedule's
 * listing.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_ScheduleInfoTests
    {
        /// <summary>
        /// Sends a call to the schedule-info service through Clinic.Post. Each tuple is one form
        /// field.
        /// </summary>
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("WebService_EMR_ScheduleInfo", method, f); }

        [Fact]
        public void Times_of_a_day_may_not_overlap()
        {
            string schedule = Clinic.Schedule().Item1;
            string info = Clinic.Id(Clinic.ScheduleInfo(schedule, "Monday", "09:00:00 AM", "11:00:00 AM"));
            // The 10–12 slot overlaps the Monday 9–11 slot by an hour, so it is refused.
            Assert.Equal("Error~Duplicate Schedule Time!", Clinic.ScheduleInfo(schedule, "Monday", "10:00:00 AM", "12:00:00 PM"));
            // The same hours on Tuesday do not clash with Monday.
            Clinic.Id(Clinic.ScheduleInfo(schedule, "Tuesday", "10:00:00 AM", "12:00:00 PM"));
            Assert.Contains("S-02", Post("GetAllScheduleInfoDataJSONbyScheduleID", ("schedule_id", schedule), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Post("DeleteScheduleInfo", ("scheduleInfo_id", info), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(info, Post("GetAllScheduleInfoDataJSONbyScheduleID", ("schedule_id", schedule), ("RequestID", Api.Admin)));
            // The slot was already deleted, so a second delete gives the not-found error.
            Assert.Equal("Error~We can't find", Post("DeleteScheduleInfo", ("scheduleInfo_id", info), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
