/*
 * Passes the complaint service name, the record name and the complaint_id, complaint_on and desc
 * field names to the shared VisitRecords check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRComplaintTests
    {
        [Fact]
        public void Complaint_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRComplaint", "Complaint", "complaint_id", "complaint_on", "desc");
    }
}
