/*
 * Runs the company service as the admin: create, update, list, read, and an update against an id
 * with no record behind it. The last test checks that the rightless user is refused for saves and
 * for both reads. Save varies only the code, tax and mail port, and the name is the code behind
 * "Company ".
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysCompanyTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysCompany.asmx";

        static string Save(string id, string code, string tax, string port, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "Save_Company", ("company_id", id), ("user_id", Api.Admin), ("company_code", code), ("company_name", "Company " + code),
                ("branch_info", "Main"), ("contact_info", "0911"), ("tax", tax), ("remark", ""), ("email_client", "smtp.x.org"), ("email_port", port),
                ("email_addr", "a@x.org"), ("email_ccAddr", ""), ("email_pwd", "pw"), ("facebook", ""), ("website", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Company_is_saved_updated_and_listed()
        {
            string code = Api.Unique("C");
            // A tax of "undefined" and an empty port are accepted when creating.
            string id = Id(Save("", code, "undefined", ""));
            // The update with numeric tax and port replies with the same id.
            Assert.Equal("Success~" + id, Save(id, code, "5", "587"));
            Assert.Contains("Company " + code, Api.Post(Svc, "GetAllcompanyJSON", ("RequestID", Api.Admin)));
            // GetCompany takes no id; the test only checks that its reply has a CompanyID element.
            Assert.NotNull(Api.PostXml(Svc, "GetCompany", ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "CompanyID"));
            // An id that matches no company is not treated as a create, and the save returns an
            // error instead.
            Assert.StartsWith("Error~System cannot find the record", Save("no-such-company", code, "1", "1"));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("C"), "1", "1", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetCompany", ("RequestID", NoRights)));
            // Both the XML read and the JSON list must refuse the rightless user.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllcompanyJSON", ("RequestID", NoRights)));
        }
    }
}
