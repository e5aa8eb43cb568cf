/*
 * Checks the attachment service against a freshly generated record id: listing returns an XML
 * element with no children, and deleting by that id replies with an empty string.
 */
using Xunit;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_AttachmentTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_Attachment.asmx";

        [Fact]
        public void A_record_without_attachments_lists_none_and_deletes_nothing()
        {
            string record = Api.Unique("REC");
            Assert.Empty(Api.PostXml(Svc, "getAllAttachment", ("record_type", "patient"), ("record_id", record)).Elements());
            Assert.Equal("", Api.Post(Svc, "deleteAttachment", ("AttachmentID", record)));
        }
    }
}
