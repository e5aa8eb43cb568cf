using Xunit;
using System.Xml.Linq;

namespace BRARETRO.Tests.Zalmefen
{
    // Shared by the Zalmefen and Single_Portal tests: the path of a web service, a field of an XML reply,
    // the id in a "Success~id" answer, and a user whose role has no rights.
    public static class Zal
    {
        public static string Svc(string name) { return "/Modules/Zalmefen/WebServices/" + name + ".asmx"; }

        public static string Field(XElement x, string name) { return x.Elements().First(e => e.Name.LocalName == name).Value; }

        public static string Id(string saved)
        {
            Assert.StartsWith("Success~", saved);
            return saved.Split('~')[1];
        }

        public static string NoRightsUser()
        {
            string code = Api.Unique("N");
            return Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysUser.asmx", "Save_User", ("sysuser_id", ""), ("user_id", Api.Admin),
                ("sysuser_code", code), ("sysuser_name", code), ("dept_id", ""), ("station_id", ""), ("role_id", "ROLE-NONE"), ("password", "x"),
                ("email", ""), ("remark", ""), ("RequestID", Api.Admin), ("Addition_ID", ""), ("warehouse", ""), ("mobile", ""), ("is_login", ""),
                ("device_type", ""), ("address", ""), ("NRC", "")));
        }
    }
}
