/*
 * Runs the activity type service as the admin through one record's whole life: create, update,
 * read, list, search and two deletes. It also checks that the rightless user from SystemTestData
 * is refused. Save wraps SaveActivityType: an empty id creates a record and a known id updates it.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_ActivityTypesTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_ActivityTypes.asmx";

        static string Save(string id, string code, string label, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveActivityType", ("activityType_id", id), ("user_id", Api.Admin), ("activityTypeLabel", label), ("activityTypeCode", code), ("remark", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Activity_type_is_saved_found_and_deleted()
        {
            string code = Api.Unique("A");
            string id = Id(Save("", code, "Phone call"));
            // Unlike most services here, the update reply echoes the code after the id, as
            // "Success~<id>~<code>".
            Assert.Equal("Success~" + id + "~" + code, Save(id, code, "Visit"));
            Assert.Equal("Visit", Api.PostXml(Svc, "GetActivityType", ("activityType_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == "ActivityTypeLabel").Value);
            Assert.Contains(code, Api.Post(Svc, "GetAllActivityTypeJSON", ("RequestID", Api.Admin)));
            // do_single_search replies with the match count and the id, and the unique code makes
            // that exactly "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteActivityType", ("activityType_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // Deleting an id that is already gone is an error rather than a second success.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteActivityType", ("activityType_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("A"), "X", NoRights));
            // The refused list read goes through PostFailing and only has to contain the message,
            // while the refused save returns it as a plain reply.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllActivityTypeJSON", ("RequestID", NoRights)));
        }
    }
}
