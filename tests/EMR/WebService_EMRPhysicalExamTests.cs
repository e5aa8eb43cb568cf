/*
 * Passes the physical exam service and its PhysicalExam, phy_id, phy_exam_on and desc names to the
 * shared visit-record check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRPhysicalExamTests
    {
        [Fact]
        public void Physical_exam_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRPhysicalExam", "PhysicalExam", "phy_id", "phy_exam_on", "desc");
    }
}
