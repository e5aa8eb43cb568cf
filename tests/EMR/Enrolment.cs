using Xunit;

namespace BRARETRO.Tests.EMR
{
    // Enrolled payments: one a budget year (the year is checked across all clinics), so each test takes a year of its own.
    public static class Enrolment
    {
        public static int Year() { return 2100 + (int)(BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0) % 7000); }

        // An enrolled payment of the station for the year: (id, number).
        public static (string, string) Payment(string station, int year, string requestId = Api.Admin)
        {
            string saved = Claims.Post("WebService_EMR_EnrolledPayment", "SaveEnrolledPayment", ("enrolled_id", ""), ("user_id", Api.Admin), ("clinic_id", station),
                ("enrolled_person", "100"), ("budget_year", year + "/01/01 12:00:00 AM"), ("budget_per_person", "1000"), ("sf_percent_budget", "40000"),
                ("tf_percent_budget", "60000"), ("total_budget", "100000"), ("final_payment", "0"), ("remark", "r"), ("RequestID", requestId));
            Assert.StartsWith("Success~", saved);
            return (saved.Split('~')[1], saved.Split('~')[2]);
        }
    }
}
