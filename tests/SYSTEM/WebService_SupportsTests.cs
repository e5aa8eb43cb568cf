/*
 * Runs the team support service, which numbers each new record itself. A create replies
 * "Success~<id>~<number>", and the test keeps both fields to check the update reply and a second
 * record's different number. It then reads, filters by period, lists, searches by the unique
 * caller text and deletes twice, and checks that the rightless user is refused.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SupportsTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_Supports.asmx";

        static string Save(string id, string requestBy, string date, string requestId = Api.Admin)
        {
            // support_no is always sent empty, so the number in the reply comes from the service.
            return Api.Post(Svc, "SaveTeamSupport", ("support_id", id), ("user_id", Api.Admin), ("support_no", ""), ("support_date", date), ("project_id", ""),
                ("request_by_info", requestBy), ("support_by_id", Api.Admin), ("module", "EMR"), ("support_type", "Call"), ("is_remote", "true"),
                ("is_site_visit", "false"), ("duration", "30"), ("support_desc", "Printer"), ("support_status", "Open"), ("remark", ""),
                ("approved_by_id", Api.Admin), ("approved_on", "2026/4/12"), ("RequestID", requestId));
        }

        [Fact]
        public void Support_is_numbered_saved_found_by_period_and_deleted()
        {
            string caller = Api.Unique("Caller ");
            string[] saved = Save("", caller, "2026-04-10").Split('~');
            Assert.Equal("Success", saved[0]);
            string id = saved[1], no = saved[2];
            // A second record saved on the same date gets a different number.
            Assert.NotEqual(no, Save("", Api.Unique("Caller "), "2026-04-10").Split('~')[2]);
            // Updating keeps the id and the number, and moves the date from the 10th to the 11th.
            Assert.Equal("Success~" + id + "~" + no, Save(id, caller, "2026-04-11"));

            var support = Api.PostXml(Svc, "GetTeamSupport", ("support_id", id), ("RequestID", Api.Admin));
            // support_by_id set to the admin reads back as "Administrator" under SupportName.
            Assert.Equal("Administrator", support.Elements().First(e => e.Name.LocalName == "SupportName").Value);
            Assert.Equal("30", support.Elements().First(e => e.Name.LocalName == "Duration").Value);
            // With search_period true, a window from the 11th to the 12th finds the moved record.
            Assert.Contains(caller, Api.Post(Svc, "GetAllTeamSupportJSON", ("RequestID", Api.Admin), ("from_date", "2026-04-11"), ("to_date", "2026-04-12"), ("search_period", "true")));
            // With search_period false and a from date of the 10th, the record dated the 11th is
            // not returned.
            Assert.DoesNotContain(caller, Api.Post(Svc, "GetAllTeamSupportJSON", ("RequestID", Api.Admin), ("from_date", "2026-04-10"), ("to_date", ""), ("search_period", "false")));
            Assert.Contains(caller, Api.PostXml(Svc, "GetAllTeamSupport", ("RequestID", Api.Admin)).ToString());
            // The caller text comes from Api.Unique, so the search matches only this record.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", caller), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteTeamSupport", ("support_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteTeamSupport", ("support_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", "X", "2026-04-10", NoRights));
            // The refused read is the XML list GetAllTeamSupport.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllTeamSupport", ("RequestID", NoRights)));
        }
    }
}
