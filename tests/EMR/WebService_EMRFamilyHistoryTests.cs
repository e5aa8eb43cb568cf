/*
 * Passes the family-history service name, the record name and the fam_history_id, note_on and
 * fam_history field names to the shared VisitRecords check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRFamilyHistoryTests
    {
        [Fact]
        public void Family_history_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRFamilyHistory", "FamilyHistory", "fam_history_id", "note_on", "fam_history");
    }
}
