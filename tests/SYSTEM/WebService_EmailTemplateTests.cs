/*
 * Runs the email template service as the admin through create, update, read, list, search and two
 * deletes, then checks that the rightless user is refused. Save always sends Active status and a
 * fixed body, so the only fields that change between calls are the number and the title.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_EmailTemplateTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_EmailTemplate.asmx";

        static string Save(string id, string no, string title, string requestId = Api.Admin)
        {
            // The body holds %27 sequences, and the read-back check below depends on exactly this
            // text.
            return Api.Post(Svc, "Save_EmailTemplate", ("email_id", id), ("user_id", Api.Admin), ("email_no", no), ("title", title), ("status", "Active"),
                ("email_body", "Dear %27patient%27"), ("remark", ""), ("RequestID", requestId));
        }

        [Fact]
        public void Template_is_saved_found_and_deleted()
        {
            string no = Api.Unique("E");
            string id = Id(Save("", no, "Welcome"));
            // The update reply is "Success~<id>" with nothing after the id.
            Assert.Equal("Success~" + id, Save(id, no, "Reminder"));
            var template = Api.PostXml(Svc, "getEmailTemplate", ("email_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Reminder", template.Elements().First(e => e.Name.LocalName == "Title").Value);
            // The %27 sequences come back removed, so "Dear %27patient%27" reads back as "Dear
            // patient".
            Assert.Equal("Dear patient", template.Elements().First(e => e.Name.LocalName == "EmailBody").Value);
            Assert.Contains(no, Api.Post(Svc, "GetAllEmailTemplateJSON", ("RequestID", Api.Admin)));
            // The unique template number makes the search reply "1~<id>".
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "Delete_EmailTemplate", ("email_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // A second delete of the same id reports that the record cannot be found.
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_EmailTemplate", ("email_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_without_rights_is_refused()
        {
            Assert.Equal("Error~No Access.", Save("", Api.Unique("E"), "X", NoRights));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllEmailTemplateJSON", ("RequestID", NoRights)));
        }
    }
}
