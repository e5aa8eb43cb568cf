/*
 * Passes the doctor-comment service name, the record name and the com_id, com_on and desc field
 * names to the shared VisitRecords check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRDocCommentTests
    {
        [Fact]
        public void Doctor_comment_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRDocComment", "DocComment", "com_id", "com_on", "desc");
    }
}
