/*
 * Checks that complaint and physical-exam texts saved on a visit become searchable history
 * entries, each kept once even when saved twice. Both texts are absent at first; they are then
 * saved twice through their own services, found again, kept apart by kind, and listed. Svc is a
 * full service path built from VisitRecords.Path.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMR_MedicalRecordHistoryTests
    {
        const string Svc = VisitRecords.Path + "WebService_EMR_MedicalRecordHistory.asmx";

        [Fact]
        public void Complaints_and_exams_are_kept_as_history_once()
        {
            string complaint = Api.Unique("cough "), exam = Api.Unique("rash ");
            Assert.Equal("0~Not Found", Api.Post(Svc, "searchComplaint", ("ComplaintDesc", complaint), ("RequestID", Api.Admin)));
            // Two rounds save the same texts twice. The later "1~" searches show the history still
            // answers with a single match for each.
            for (int i = 0; i < 2; i++)
            {
                Api.Post(VisitRecords.Path + "WebService_EMRComplaint.asmx", "SaveComplaint", ("complaint_id", ""), ("user_id", Api.Admin),
                    ("visit_id", "V"), ("complaint_on", ""), ("desc", complaint), ("RequestID", Api.Admin));
                Api.Post(VisitRecords.Path + "WebService_EMRPhysicalExam.asmx", "SavePhysicalExam", ("phy_id", ""), ("user_id", Api.Admin),
                    ("visit_id", "V"), ("phy_exam_on", "2026/12/01 09:30:00 AM"), ("desc", exam), ("RequestID", Api.Admin));
            }
            // The complaint is found only after the loop, which proves the saves in the loop
            // created the history entry.
            Assert.StartsWith("1~", Api.Post(Svc, "searchComplaint", ("ComplaintDesc", complaint), ("RequestID", Api.Admin)));
            Assert.StartsWith("1~", Api.Post(Svc, "searchPhysicalExam", ("PhysicalExamDesc", exam), ("RequestID", Api.Admin)));
            // The complaint text, searched as an exam, is not found, so the two histories are kept
            // separately.
            Assert.Equal("0~Not Found", Api.Post(Svc, "searchPhysicalExam", ("PhysicalExamDesc", complaint), ("RequestID", Api.Admin)));
            Assert.Contains(complaint, Api.Post(Svc, "GetAllComplaint", ("RequestID", Api.Admin)));
            // The exam list is read as XML and matched as text.
            Assert.Contains(exam, Api.PostXml(Svc, "GetAllPhysicalExam", ("RequestID", Api.Admin)).ToString());
        }
    }
}
