/*
 * Runs the knowledge base article service, which needs a group made first through the group
 * service, as the admin. The article's group id and preparer id come back resolved to names when
 * it is read. Save sends fixed status, text, people and dates, and only the number, group and
 * title vary. The last test checks that the rightless user is refused.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_KnowledgeBaseTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_KnowledgeBase.asmx";

        static string Save(string id, string no, string group, string title, string requestId = Api.Admin)
        {
            // Both preparer and approver are the admin, and the dates are sent in slash form with
            // no zero padding. Note the "perpared_on" spelling of the key.
            return Api.Post(Svc, "SaveKnowledgeBase", ("knowledge_id", id), ("user_id", Api.Admin), ("knowledge_no", no), ("knowledge_group_id", group),
                ("title", title), ("status_id", "Draft"), ("information", "Restart the service"), ("prepared_by_id", Api.Admin), ("perpared_on", "2026/2/3"),
                ("remark", ""), ("approved_by_id", Api.Admin), ("approved_on", "2026/2/4"), ("search_keyword", "restart"), ("RequestID", requestId));
        }

        [Fact]
        public void Article_is_saved_with_its_names_found_and_deleted()
        {
            // The article stores this group id, and GetKnowledgeBase later shows the group's name,
            // "Servers".
            string group = Id(Api.Post("/Modules/SYSTEM/WebServices/WebService_KnowledgeBaseGroup.asmx", "SaveKnowledgeBaseGroup", ("knowledgegroup_id", ""), ("user_id", Api.Admin),
                ("group_name", "Servers"), ("group_code", Api.Unique("KG")), ("remark", ""), ("RequestID", Api.Admin)));
            string no = Api.Unique("KB");
            string id = Id(Save("", no, group, "Hang"));
            Assert.Equal("Success~" + id, Save(id, no, group, "Server hangs"));

            // The read takes the article id under "request_id", not "knowledge_id".
            var article = Api.PostXml(Svc, "GetKnowledgeBase", ("request_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Server hangs", article.Elements().First(e => e.Name.LocalName == "Title").Value);
            Assert.Equal("Servers", article.Elements().First(e => e.Name.LocalName == "GroupName").Value);
            // The admin's id given as prepared_by_id is resolved to the name "Administrator".
            Assert.Equal("Administrator", article.Elements().First(e => e.Name.LocalName == "PreparedByName").Value);
            // The slash-form prepared date comes back zero padded, with dashes and a midnight
            // time.
            Assert.Equal("2026-02-03T00:00:00", article.Elements().First(e => e.Name.LocalName == "PreparedOn").Value);
            Assert.Contains(no, Api.PostXml(Svc, "GetAllKnowledgeBase", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(no, Api.Post(Svc, "GetAllKnowledgeBaseJSON", ("RequestID", Api.Admin)));
            // The unique article number makes the search reply "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteKnowledgeBase", ("knowledge_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteKnowledgeBase", ("knowledge_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            // The group is left empty because the refusal is the only thing checked.
            Assert.Equal("Error~No Access.", Save("", Api.Unique("KB"), "", "X", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllKnowledgeBaseJSON", ("RequestID", NoRights)));
        }
    }
}
