/*
 * Runs the program service, which needs a program group made first through the group service, as
 * the admin. A program read shows its group's name. The test creates, renames, reads, lists,
 * searches and deletes twice. The last test checks the exact refusal messages for create, list and
 * delete.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysProgramTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysProgram.asmx";

        static string Save(string id, string code, string name, string group, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "Save_Program", ("program_id", id), ("user_id", Api.Admin), ("program_code", code), ("program_name", name), ("group_id", group), ("remark", "note"), ("RequestID", requestId));
        }

        [Fact]
        public void Program_is_saved_with_its_group_found_and_deleted()
        {
            // The program is saved under this group's id, and the read below shows its name,
            // "Reports".
            string group = Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysProgramGroup.asmx", "Save_SysProgramGroup", ("progroup_id", ""), ("user_id", Api.Admin),
                ("progroup_code", Api.Unique("G")), ("name", "Reports"), ("seq", "1"), ("allow_use", "true"), ("note", ""), ("RequestID", Api.Admin)));
            string code = Api.Unique("P");
            string id = Id(Save("", code, "Daily report", group));
            // Renaming with the same code and group replies with the same id.
            Assert.Equal("Success~" + id, Save(id, code, "Monthly report", group));

            var program = Api.PostXml(Svc, "GetProgram", ("program_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Monthly report", program.Elements().First(e => e.Name.LocalName == "ProgramName").Value);
            Assert.Equal("Reports", program.Elements().First(e => e.Name.LocalName == "GroupName").Value);
            Assert.Contains(code, Api.Post(Svc, "GetAllProgramJSON", ("RequestID", Api.Admin)));
            // The unique code makes the search reply "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "Delete_Program", ("program_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_Program", ("program_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // The expected create refusal starts with a space and is compared exactly.
            Assert.Equal(" Error : You don't have permission to create record", Save("", Api.Unique("P"), "X", "", NoRights));
            Assert.Equal("Error : You don't have permission to view this record.", Api.Post(Svc, "GetAllProgramJSON", ("RequestID", NoRights)));
            // For this delete, both user_id and RequestID carry the rightless user.
            Assert.Equal("Error : You don't have permission to delete this record", Api.Post(Svc, "Delete_Program", ("program_id", "PRG-SYSTEM"), ("user_id", NoRights), ("RequestID", NoRights)));
        }
    }
}
