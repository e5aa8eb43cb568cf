/*
 * Tests the user-role web service in two ways: a role's life cycle from creation to deletion, and
 * how program rights granted on a role change what its users may do. The second test makes a role
 * and a user in it through the shared helpers. As admin it grants and then revokes the view right
 * on the SYSTEM program, and it checks the user's access before, during and after.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_UserRoleTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_UserRole.asmx";

        [Fact]
        public void Role_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("R");
            // The id is taken from the save reply and is reused for the duplicate, update, read
            // and delete calls below.
            string id = Id(Api.Post(Svc, "SaveUserRole", ("record_id", ""), ("user_id", Api.Admin), ("role_name", "Clerk"), ("role_code", code), ("RequestID", Api.Admin)));
            // A second role with the same code is refused, and this is the reply text the service
            // gives for that case.
            Assert.Equal("Error~Duplicate Country Code", Api.Post(Svc, "SaveUserRole", ("record_id", ""), ("user_id", Api.Admin), ("role_name", "Other"), ("role_code", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~" + id, Api.Post(Svc, "SaveUserRole", ("record_id", id), ("user_id", Api.Admin), ("role_name", "Head Clerk"), ("role_code", code), ("RequestID", Api.Admin)));

            Assert.Contains("Head Clerk", Api.Post(Svc, "GetAllUserRole", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Head Clerk", Api.PostXml(Svc, "GetUserRole", ("record_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "RoleName").Value);
            // Newlines and spaces are removed so that only the bare empty JSON array is compared.
            Assert.Equal("[]", Api.Post(Svc, "GetApprovalUserRole", ("RequestID", Api.Admin)).Replace("\n", "").Replace(" ", ""));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteUserRole", ("record_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllUserRole", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteUserRole", ("record_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Program_rights_set_on_a_role_give_its_users_access()
        {
            // The user belongs to the new role, which starts with no program rights, so the first
            // two calls are refused.
            string role = Role();
            string user = User(role);
            Assert.Equal("Error : You don't have permission to get this record.", Api.Post(Svc, "GetAllUserRole", ("RequestID", user)));
            // Without rights the user cannot grant rights either, even on its own role.
            Assert.Equal("Error : You don't have permission to update this record.", Api.Post(Svc, "SetProgramRoles", ("role_id", role), ("program_id", "PRG-SYSTEM"), ("type", "view"), ("data", "true"), ("RequestID", user)));

            // Once the admin grants view on PRG-SYSTEM, the user can list roles and read the
            // role's programs below.
            Assert.Equal("Success~", Api.Post(Svc, "SetProgramRoles", ("role_id", role), ("program_id", "PRG-SYSTEM"), ("type", "view"), ("data", "true"), ("RequestID", Api.Admin)));
            Assert.Contains(role, Api.Post(Svc, "GetAllUserRole", ("RequestID", user)));
            // Picks the program entry whose ProgramCode element is SYSTEM. If none matches, First
            // throws and the test fails.
            var system = Api.PostXml(Svc, "GetProgramUserRole", ("roleid", role), ("RequestID", user)).Elements()
                .First(p => p.Elements().Any(e => e.Name.LocalName == "ProgramCode" && e.Value == "SYSTEM"));
            Assert.Equal("true", system.Elements().First(e => e.Name.LocalName == "AllowView").Value);
            Assert.Equal("false", system.Elements().First(e => e.Name.LocalName == "AllowCreate").Value);
            // Only view was granted, so creating a role is still refused.
            Assert.Equal("Error : You don't have permission to create this record.", Api.Post(Svc, "SaveUserRole", ("record_id", ""), ("user_id", user), ("role_name", "X"), ("role_code", Api.Unique("R")), ("RequestID", user)));

            Assert.Equal("Success~", Api.Post(Svc, "SetProgramRoles", ("role_id", role), ("program_id", "PRG-SYSTEM"), ("type", "view"), ("data", "false"), ("RequestID", Api.Admin)));
            // After view is revoked, reading the role's programs fails the call, and PostFailing
            // returns the error text.
            Assert.Contains("permission to view this record", Api.PostFailing(Svc, "GetProgramUserRole", ("roleid", role), ("RequestID", user)));
        }
    }
}
