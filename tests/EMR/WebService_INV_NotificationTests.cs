/*
 * Checks that the notification call answers with seven '~'-separated whole numbers, whatever their
 * values.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INV_NotificationTests
    {
        [Fact]
        public void Notification_counts_come_as_seven_numbers()
        {
            string[] counts = Post("WebService_INV_Notification", "ShowNotification", ("RequestID", Api.Admin)).Split('~');
            Assert.Equal(7, counts.Length);
            // Any cell that fails to parse is shown as the assertion message.
            Assert.All(counts, c => Assert.True(int.TryParse(c, out _), c));
        }
    }
}
