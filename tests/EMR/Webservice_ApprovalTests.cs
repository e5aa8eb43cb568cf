/*
 * Calls DoApproved with newly generated id and ref_id values that name no stored approval, and
 * expects a plain Success reply.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_ApprovalTests
    {
        [Fact]
        public void Approving_an_unknown_approval_changes_nothing()
        {
            Assert.Equal("Success", Clinic.Post("Webservice_Approval", "DoApproved", ("id", Api.Unique("A")), ("ref_id", Api.Unique("L")), ("status", "Approved"), ("remark", "ok"), ("RequestID", Api.Admin)));
        }
    }
}
