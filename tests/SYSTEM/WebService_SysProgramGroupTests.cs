/*
 * Runs the program group service as the admin through create, update, read, list, search and two
 * deletes, then checks the rightless user. Save varies only the code and seq, and the name is
 * always the code behind "Group ". The refusals here come in two forms, a "No Access." reply and a
 * longer "Error : ..." message.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysProgramGroupTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysProgramGroup.asmx";

        static string Save(string id, string code, string seq, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "Save_SysProgramGroup", ("progroup_id", id), ("user_id", Api.Admin), ("progroup_code", code), ("name", "Group " + code),
                ("seq", seq), ("allow_use", "true"), ("note", "n"), ("RequestID", requestId));
        }

        [Fact]
        public void Group_is_saved_found_and_deleted()
        {
            string code = Api.Unique("G");
            // An empty seq is accepted when creating.
            string id = Id(Save("", code, ""));
            Assert.Equal("Success~" + id, Save(id, code, "7"));

            var group = Api.PostXml(Svc, "getSysProgramGroup", ("progroup_id", id), ("RequestID", Api.Admin));
            // The seq of 7 set by the update reads back as the text "7" under GroupSeq.
            Assert.Equal("7", group.Elements().First(e => e.Name.LocalName == "GroupSeq").Value);
            Assert.Contains(code, Api.Post(Svc, "GetAllProgramgroupJSON", ("RequestID", Api.Admin)));
            // Searching by the unique code replies "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "Delete_SysProgramGroup", ("progroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_SysProgramGroup", ("progroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("G"), "1", NoRights));
            // This list refuses through plain Post with an exact permission message rather than
            // "No Access.".
            Assert.Equal("Error : You don't have permission to view this record.", Api.Post(Svc, "GetAllProgramgroupJSON", ("RequestID", NoRights)));
            // The single read with a made-up id still returns the refusal message.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "getSysProgramGroup", ("progroup_id", "x"), ("RequestID", NoRights)));
        }
    }
}
