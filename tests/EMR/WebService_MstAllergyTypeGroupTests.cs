/*
 * Tests the allergy type group master. A group with a unique name is saved, read, listed, searched
 * and found by single search. A second group of the same name is stored with '(1)' appended. The
 * first is deleted twice, and a save without rights ends the test.
 */
using Xunit;
using static BRARETRO.Tests.EMR.MasterData;

namespace BRARETRO.Tests.EMR
{
    public class WebService_MstAllergyTypeGroupTests
    {
        const string Svc = "WebService_MstAllergyTypeGroup";

        /// <summary>
        /// The id sent is always empty, so each call creates a new group. requestId picks the
        /// caller whose rights are checked.
        /// </summary>
        static string Save(string name, string requestId = Api.Admin)
        {
            return Post(Svc, "SaveAllergyTypeGroup", ("allergy_group_id", ""), ("user_id", Api.Admin), ("allergy_group_title", name), ("desc", "d"), ("RequestID", requestId));
        }

        [Fact]
        public void AllergyTypeGroup_is_saved_found_and_deleted()
        {
            string name = Api.Unique("A");
            string id = Id(Save(name));
            Assert.Equal(name, Field(Svc, "GetAllergyTypeGroup", "AllergyTypeGroupName", ("allergy_group_id", id), ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "GetAllAllergyTypeGroupJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Post(Svc, "SearchAllAllergyTypeGroupDetailJSON", ("RequestID", Api.Admin), ("searchText", name)));
            Assert.Equal("1~" + id, Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));
            // a second record of the same name gets the name numbered
            string twin = Id(Save(name));
            Assert.Equal(name + "(1)", Field(Svc, "GetAllergyTypeGroup", "AllergyTypeGroupName", ("allergy_group_id", twin), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Post(Svc, "DeleteAllergyTypeGroup", ("allergy_group_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post(Svc, "DeleteAllergyTypeGroup", ("allergy_group_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // The refusal here is 'No Access.', not the permission text used by the country and
            // item group services.
            Assert.Equal("Error~No Access.", Save(name, NoRights));
        }
    }
}
