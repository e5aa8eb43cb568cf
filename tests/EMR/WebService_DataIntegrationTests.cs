/*
 * Checks both integration methods at their edges: a large start record value answers "Success",
 * and a start that is not a number or is empty answers with an "Error~" prefix.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_DataIntegrationTests
    {
        const string Svc = "/Modules/EMR/WebServices/WebService_DataIntegration.asmx";

        [Fact]
        public void Transfer_past_the_last_registration_copies_nothing_and_a_wrong_start_is_refused()
        {
            Assert.Equal("Success", Api.Post(Svc, "DataTrasfer_Patient", ("RequestID", Api.Admin), ("from_record", "100000000")));
            Assert.Equal("Success", Api.Post(Svc, "InsertMyanmarName", ("RequestID", Api.Admin), ("from_record", "100000000")));
            Assert.StartsWith("Error~", Api.Post(Svc, "DataTrasfer_Patient", ("RequestID", Api.Admin), ("from_record", "first")));
            Assert.StartsWith("Error~", Api.Post(Svc, "InsertMyanmarName", ("RequestID", Api.Admin), ("from_record", "")));
        }
    }
}
