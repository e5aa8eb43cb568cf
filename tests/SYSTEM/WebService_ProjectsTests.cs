/*
 * Runs the project service as the admin, using a company made through the company service so that
 * reads can show its name. The test creates, rejects a duplicate code, updates, filters by period,
 * lists three ways, searches and deletes twice. The period checks depend on the start day that the
 * update sets. The last test checks that the rightless user is refused.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_ProjectsTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_Projects.asmx";

        /// <summary>
        /// The end date is fixed and company defaults to empty, which the duplicate check and the
        /// refusal test both use.
        /// </summary>
        static string Save(string id, string code, string title, string start, string company = "", string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveProject", ("pro_id", id), ("user_id", Api.Admin), ("title", title), ("code", code), ("start_on", start), ("end_on", "2026/12/31"),
                ("company_id", company), ("pro_type", "Internal"), ("pro_status", "Open"), ("desc", "d"), ("remark", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Project_is_saved_found_by_period_and_deleted()
        {
            string company = Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_SysCompany.asmx", "Save_Company", ("company_id", ""), ("user_id", Api.Admin),
                ("company_code", Api.Unique("C")), ("company_name", "Acme"), ("branch_info", ""), ("contact_info", ""), ("tax", ""), ("remark", ""), ("email_client", ""),
                ("email_port", ""), ("email_addr", ""), ("email_ccAddr", ""), ("email_pwd", ""), ("facebook", ""), ("website", ""), ("RequestID", Api.Admin)));
            string code = Api.Unique("PJ");
            string id = Id(Save("", code, "Clinic roll-out", "2026/3/1", company));
            // A second create with an existing code is rejected, even with a different title and
            // no company.
            Assert.Equal("Error~Duplicate Project Code", Save("", code, "Other", "2026/3/1"));
            // Updating the record with its own code is allowed; the start moves from day 1 to day
            // 2 of the month.
            Assert.Equal("Success~" + id, Save(id, code, "Clinic roll-out 2", "2026/3/2", company));

            Assert.Equal("Acme", Api.PostXml(Svc, "GetProject", ("pro_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "CompanyName").Value);
            // With search_period true, a window from the 1st to the 5th takes in the start on the
            // 2nd.
            Assert.Contains(code, Api.Post(Svc, "GetAllProjectJSON", ("RequestID", Api.Admin), ("from_date", "2026-03-01"), ("to_date", "2026-03-05"), ("search_period", "true"), ("search_date", "")));
            // A window from the 3rd to the 5th leaves the project out, even though it runs on to
            // the year's end.
            Assert.DoesNotContain(code, Api.Post(Svc, "GetAllProjectJSON", ("RequestID", Api.Admin), ("from_date", "2026-03-03"), ("to_date", "2026-03-05"), ("search_period", "true"), ("search_date", "")));
            // With search_period false and only a from date of the 2nd, the project is still
            // listed.
            Assert.Contains(code, Api.Post(Svc, "GetAllProjectJSON", ("RequestID", Api.Admin), ("from_date", "2026-03-02"), ("to_date", ""), ("search_period", "false"), ("search_date", "")));
            Assert.Contains(code, Api.Post(Svc, "GetAllProjectDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.PostXml(Svc, "GetAllProject", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteProject", ("pro_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A repeated delete reports that the record cannot be found.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteProject", ("pro_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("PJ"), "X", "2026/3/1", "", NoRights));
            // The refused read here is GetAllProjectDataJSON, sent through PostFailing.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllProjectDataJSON", ("RequestID", NoRights)));
        }
    }
}
