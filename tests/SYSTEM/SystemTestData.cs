/*
 * Creates the shared records the SYSTEM tests need by posting to the user and role save services
 * as the admin, then reading the new id out of each reply through Id. NoRights builds one user
 * with role ROLE-NONE the first time it is read, and every later read returns that same user.
 */
using Xunit;

namespace BRARETRO.Tests.SYSTEM
{
    // Records the SYSTEM tests share: a user whose role has no rights, users of a given role, new roles.
    static class SystemTestData
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode runs the factory once, even when test classes read
        /// NoRights at the same moment, and never runs it if no test reads the value.
        /// </summary>
        static readonly Lazy<string> noRights = new Lazy<string>(() => User("ROLE-NONE"));
        public static string NoRights => noRights.Value;

        /// <summary>
        /// Fails the test unless the reply starts with "Success~", then returns the second "~"
        /// field, so "Success~42~A1" gives "42".
        /// </summary>
        public static string Id(string reply)
        {
            Assert.StartsWith("Success~", reply);
            return reply.Split('~')[1];
        }

        public static string User(string roleId)
        {
            string code = Api.Unique("U");
            // An empty sysuser_id makes a new user, and the generated code serves as both login
            // code and display name.
            return Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User", ("sysuser_id", ""), ("user_id", Api.Admin),
                ("sysuser_code", code), ("sysuser_name", code), ("dept_id", ""), ("station_id", ""), ("role_id", roleId), ("password", "secret"),
                ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""), ("is_login", ""),
                ("device_type", ""), ("address", ""), ("NRC", "")));
        }

        public static string Role()
        {
            string code = Api.Unique("R");
            // The role name is the generated code behind "Role ".
            return Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_UserRole.asmx", "SaveUserRole", ("record_id", ""), ("user_id", Api.Admin),
                ("role_name", "Role " + code), ("role_code", code), ("RequestID", Api.Admin)));
        }
    }
}
