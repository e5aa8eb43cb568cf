/*
 * Confirms that the admin request id gets the NRC state and township lists as JSON arrays, and
 * that the NoRights id gets the view-permission error for the state list instead.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_Mst_NRCTests
    {
        const string Svc = "WebService_Mst_NRC";

        [Fact]
        public void NRC_states_and_townships_are_listed()
        {
            Assert.StartsWith("[", Post(Svc, "GetAllNRCStateJSON", ("RequestID", Api.Admin)));
            Assert.StartsWith("[", Post(Svc, "GetAllNRCTownshipJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error : You don't have permission to view this record.", Post(Svc, "GetAllNRCStateJSON", ("RequestID", NoRights)));
        }
    }
}
