/*
 * Passes the past medical history service and its PastMedicalHistory, past_history_id, note_on and
 * history names to the shared visit-record check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRPastMedicalHistoryTests
    {
        [Fact]
        public void Past_medical_history_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRPastMedicalHistory", "PastMedicalHistory", "past_history_id", "note_on", "history");
    }
}
