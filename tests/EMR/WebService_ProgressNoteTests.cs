/*
 * Runs the shared VisitRecords save, find, update and delete check against the progress note
 * service and its field names.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_ProgressNoteTests
    {
        [Fact]
        public void Progress_note_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_ProgressNote", "ProgressNote", "prog_id", "prog_on", "progress");
    }
}
