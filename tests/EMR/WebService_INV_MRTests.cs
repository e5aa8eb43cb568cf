/*
 * Tests material requests. A request is saved as New for a fresh station, then saved again as
 * Approved under the same id. It is read back, found by its number and deleted twice. A save by a
 * user without rights is refused.
 */
using Xunit;
using static BRARETRO.Tests.EMR.Stock;

namespace BRARETRO.Tests.EMR
{
    public class WebService_INV_MRTests
    {
        const string Ws = "WebService_INV_MR";

        [Fact]
        public void Material_request_is_saved_found_and_deleted()
        {
            string station = Api.Unique("ST");
            string saved = SaveMR(station, "New");
            string mr = Id(saved), no = saved.Split('~')[2];
            // Resaving with the request's own id gives back exactly the first reply, id and number
            // included.
            Assert.Equal(saved, SaveMR(station, "Approved", Api.Admin, mr));
            var found = Api.PostXml(Svc + Ws + ".asmx", "GetMR", ("mr_id", mr), ("RequestID", Api.Admin));
            Assert.Equal("Approved", found.Elements().First(e => e.Name.LocalName == "MRStatus").Value);
            Assert.Equal("Administrator", found.Elements().First(e => e.Name.LocalName == "RequestByUser").Value);
            // A single-search hit answers with the count, then the id.
            Assert.Equal("1~" + mr, Post(Ws, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Ws, "DeleteMR", ("mr_id", mr), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Ws, "DeleteMR", ("mr_id", mr), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Material_request_needs_the_right_to_create()
        {
            Assert.Contains("You don't have permission", SaveMR(Api.Unique("ST"), "New", BRARETRO.Tests.SYSTEM.SystemTestData.NoRights));
        }
    }
}
