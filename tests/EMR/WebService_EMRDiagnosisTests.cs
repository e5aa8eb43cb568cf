/*
 * Passes the diagnosis service name, the record name and the diagnosis_id, note_on and note field
 * names to the shared VisitRecords check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRDiagnosisTests
    {
        [Fact]
        public void Diagnosis_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRDiagnosis", "Diagnosis", "diagnosis_id", "note_on", "note");
    }
}
