/*
 * Runs the position service as the admin through create, rename, read, list, search and two
 * deletes, then checks that the rightless user is refused. Save wraps SavePosition, and the code
 * stays the same across calls while the name changes.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysPositionTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysPosition.asmx";

        static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SavePosition", ("position_id", id), ("user_id", Api.Admin), ("position_name", name), ("position_code", code), ("description", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Position_is_saved_found_and_deleted()
        {
            string code = Api.Unique("PS");
            string id = Id(Save("", code, "Nurse"));
            // The rename keeps the code and replies with the same id.
            Assert.Equal("Success~" + id, Save(id, code, "Head Nurse"));
            Assert.Equal("Head Nurse", Api.PostXml(Svc, "GetPosition", ("position_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "PositionName").Value);
            Assert.Contains(code, Api.Post(Svc, "GetAllPositionJSON", ("RequestID", Api.Admin)));
            // The unique code makes the search reply "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeletePosition", ("position_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A second delete of the same id reports that it cannot be found.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeletePosition", ("position_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("PS"), "X", NoRights));
            // The refused list read goes through PostFailing and only needs to contain the
            // message.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllPositionJSON", ("RequestID", NoRights)));
        }
    }
}
