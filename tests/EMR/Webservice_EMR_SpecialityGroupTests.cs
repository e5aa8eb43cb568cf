/*
 * Takes one speciality group through save, list, search, single search and delete, using a local
 * Post wrapper bound to the speciality group service. It then checks that a role with no rights
 * fails to read the list.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class Webservice_EMR_SpecialityGroupTests
    {
        static string Post(string method, params (string, string)[] f) { return Clinic.Post("Webservice_EMR_SpecialityGroup", method, f); }

        [Fact]
        public void Speciality_group_is_saved_searched_and_deleted()
        {
            string name = Api.Unique("Group");
            // An empty spe_group_id asks for a new group; the reply goes to Clinic.Id for the id
            // used below.
            string id = Clinic.Id(Post("SaveSpecialityGroup", ("spe_group_id", ""), ("user_id", Api.Admin), ("spe_group_name", name), ("show_seq", "3"),
                ("desc", "d"), ("status", "Active"), ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("GetAllSpecialityGroupJSON", ("RequestID", Api.Admin)));
            Assert.Contains(name, Post("SearchAllSpecialityGroupDetailJSON", ("RequestID", Api.Admin), ("search_text", name)));
            Assert.Equal("1~" + id, Post("do_single_search", ("search_text", name), ("RequestID", Api.Admin)));

            // Groups are deleted through this service's DeleteUOM method.
            Assert.Equal("Success~", Post("DeleteUOM", ("spe_group_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(name, Post("GetAllSpecialityGroupJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Post("DeleteUOM", ("spe_group_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // With no rights the list call goes through PostFailing on the full asmx path instead
            // of the wrapper, and its text must contain No Access.
            Assert.Contains("No Access.", Api.PostFailing(Clinic.Svc + "Webservice_EMR_SpecialityGroup.asmx", "GetAllSpecialityGroupJSON", ("RequestID", Clinic.User("ROLE-NONE"))));
        }
    }
}
