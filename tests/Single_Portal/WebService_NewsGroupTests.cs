/*
 * Tests the news-group web service: a group's full life cycle, and refusal of every kind of call
 * for a user without portal rights. Save is public so that the news tests can create a group to
 * file news under.
 */
using BRARETRO.Tests.Zalmefen;
using Xunit;

namespace BRARETRO.Tests.Single_Portal
{
    public class WebService_NewsGroupTests
    {
        const string Svc = "/Modules/Single_Portal/WebServices/WebService_NewsGroup.asmx";

        /// <summary>
        /// The group code is the name preceded by a percent-encoded apostrophe, so the test can see
        /// how the service stores that character.
        /// </summary>
        public static string Save(string id, string name, string seq = "2", string requestId = Api.Admin) => Api.Post(Svc, "SaveNewsGroup",
            ("newsgroup_id", id), ("user_id", Api.Admin), ("groupname", name), ("groupcode", "G%27" + name), ("seq", seq), ("RequestID", requestId));

        [Fact]
        public void News_group_is_saved_updated_found_and_deleted()
        {
            string name = Api.Unique("Group");
            string id = Zal.Id(Save("", name));
            // Passing undefined as the sequence still succeeds, and the read below shows it stored
            // as 0.
            Assert.Equal("Success~" + id, Save(id, name, "undefined"));
            var group = Api.PostXml(Svc, "GetNewsGroup", ("newsgroup_id", id), ("RequestID", Api.Admin));
            Assert.Equal("0", Zal.Field(group, "Seq"));
            // The encoded apostrophe is absent from the stored code, which is just G followed by
            // the name.
            Assert.Equal("G" + name, Zal.Field(group, "NewsGroupCode"));
            Assert.Contains(name, Api.Post(Svc, "GetAllNewsGroupJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Api.PostXml(Svc, "GetAllNewsGroup", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteNewsGroup", ("newsgroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteNewsGroup", ("newsgroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_portal_rights_is_refused()
        {
            string user = Zal.NoRightsUser();
            // The group is made as admin, so the update and delete refusals below act on a real
            // record.
            string id = Zal.Id(Save("", Api.Unique("Group")));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("Group"), "1", user));
            Assert.Equal("Error~No Access.", Save(id, "X", "1", user));
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteNewsGroup", ("newsgroup_id", id), ("user_id", user), ("RequestID", user)));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllNewsGroupJSON", ("RequestID", user)));
        }
    }
}
