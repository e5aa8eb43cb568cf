/*
 * Runs the knowledge base group service as the admin through create, rename, single read, XML and
 * JSON lists, search and two deletes, then checks that the rightless user is refused. The code
 * from Api.Unique is the key that each list and the search are checked against.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_KnowledgeBaseGroupTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_KnowledgeBaseGroup.asmx";

        static string Save(string id, string code, string name, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveKnowledgeBaseGroup", ("knowledgegroup_id", id), ("user_id", Api.Admin), ("group_name", name), ("group_code", code), ("remark", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Group_is_saved_found_and_deleted()
        {
            string code = Api.Unique("KG");
            string id = Id(Save("", code, "Billing"));
            // Renaming keeps the same code and id, and the reply carries only the id.
            Assert.Equal("Success~" + id, Save(id, code, "Billing FAQ"));
            Assert.Equal("Billing FAQ", Api.PostXml(Svc, "GetKnowledgeBaseGroup", ("knowledgegroup_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "GroupName").Value);
            // The XML list is checked only as text, so the code just has to appear anywhere in it.
            Assert.Contains(code, Api.PostXml(Svc, "GetAllKnowledgeBaseGroup", ("RequestID", Api.Admin)).ToString());
            Assert.Contains(code, Api.Post(Svc, "GetAllKnowledgeBaseGroupJSON", ("RequestID", Api.Admin)));
            // Searching by the unique code yields a count of 1 followed by the id.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteKnowledgeBaseGroup", ("knowledgegroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A repeated delete of the same id reports that the record cannot be found.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteKnowledgeBaseGroup", ("knowledgegroup_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("KG"), "X", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllKnowledgeBaseGroupJSON", ("RequestID", NoRights)));
        }
    }
}
