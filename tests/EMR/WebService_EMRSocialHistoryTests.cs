/*
 * Passes the social history service and its SocialHistory, social_history_id, note_on and
 * social_history names to the shared visit-record check.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_EMRSocialHistoryTests
    {
        [Fact]
        public void Social_history_is_saved_found_updated_and_deleted() => VisitRecords.SavedFoundUpdatedDeleted("WebService_EMRSocialHistory", "SocialHistory", "social_history_id", "note_on", "social_history");
    }
}
