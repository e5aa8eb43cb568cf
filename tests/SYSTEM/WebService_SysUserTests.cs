/*
 * Drives the user web service through create, search, update, read and delete. It also checks that
 * the list endpoints separate users by department, and that a user whose role has no rights is
 * refused on each kind of call. Every save goes through Save, which posts a complete form. The
 * HeadOffice department id is used where a user must appear in the main user list.
 */
using Xunit;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysUserTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysUser.asmx";
        const string HeadOffice = "7a15c82a-ca49-4ef7-8b97-747e027f0e5d";

        /// <summary>
        /// An empty id creates a user, and the code is also used to build the email address. With
        /// the default RequestID, the admin account is the caller.
        /// </summary>
        static string Save(string id, string code, string name, string dept, string role, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "Save_User", ("sysuser_id", id), ("user_id", Api.Admin), ("sysuser_code", code), ("sysuser_name", name),
                ("dept_id", dept), ("station_id", ""), ("role_id", role), ("password", "secret"), ("email", code + "@x.org"), ("remark", "note"),
                ("RequestID", requestId), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""), ("is_login", ""), ("device_type", ""),
                ("address", "Yangon"), ("NRC", "12/ABC(N)123456"));
        }

        [Fact]
        public void User_is_saved_found_updated_and_deleted()
        {
            string code = Api.Unique("U");
            string saved = Save("", code, "First Name", HeadOffice, "ROLE-ADMIN");
            Assert.StartsWith("Success~", saved);
            // The reply is "Success~" followed by the new id. That prefix is eight characters, so
            // Substring(8) leaves only the id.
            string id = saved.Substring(8);

            Assert.Contains(code, Api.Post(Svc, "GetAllUserJSON", ("RequestID", Api.Admin)));
            Assert.Contains("Administrator", Api.Post(Svc, "GetAllUserDataJSON", ("RequestID", Api.Admin)));
            // A single hit is reported as a count of 1, a tilde, and the matching id.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            Assert.Equal("Success~" + id, Save(id, code, "Second Name", HeadOffice, "ROLE-ADMIN"));
            var user = Api.PostXml(Svc, "GetUser", ("sysuser_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Second Name", user.Elements().First(e => e.Name.LocalName == "UserName").Value);
            Assert.Equal("Administrator", user.Elements().First(e => e.Name.LocalName == "RoleName").Value);

            Assert.Equal("Success~", Api.Post(Svc, "Delete_User", ("sysuser_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllUserDataJSON", ("RequestID", Api.Admin)));
            // Deleting the same id a second time returns an error, which confirms the first delete
            // removed the record.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_User", ("sysuser_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Lists_split_users_by_department()
        {
            string code = Api.Unique("B");
            // This user is saved under the BRANCH department rather than HeadOffice, and that
            // decides which lists below include it.
            Assert.StartsWith("Success~", Save("", code, "Branch User", "BRANCH", "ROLE-ADMIN"));
            Assert.Contains(code, Api.Post(Svc, "GetAllALNETRAUserJSON", ("RequestID", Api.Admin)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllUserJSON", ("RequestID", Api.Admin)));
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllLeaveUserJSON", ("RequestID", Api.Admin)));
            // For the admin, the department list comes back as an empty JSON array.
            Assert.Equal("[]", Api.Post(Svc, "GetAllDepartmentJSON", ("RequestID", Api.Admin)));
            Assert.StartsWith("0~Found", Api.Post(Svc, "do_single_search", ("search_text", "no such user"), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // The new user's id is the caller for every request below, so each check runs with
            // ROLE-NONE's rights.
            string saved = Save("", Api.Unique("N"), "No Rights", HeadOffice, "ROLE-NONE");
            string id = saved.Substring(8);
            Assert.Equal("Error : You don't have permission to view this record.", Api.Post(Svc, "GetAllUserJSON", ("RequestID", id)));
            Assert.Equal("Error : You don't have permission to delete this record", Api.Post(Svc, "Delete_User", ("sysuser_id", id), ("user_id", id), ("RequestID", id)));
            // The expected message begins with a space, and the assertion must keep it.
            Assert.Equal(" Error : You don't have permission to create record", Save("", Api.Unique("N"), "X", HeadOffice, "ROLE-ADMIN", id));
            // GetUser refuses by failing the call, so PostFailing is used to read the error text.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetUser", ("sysuser_id", id), ("RequestID", id)));
        }
    }
}
