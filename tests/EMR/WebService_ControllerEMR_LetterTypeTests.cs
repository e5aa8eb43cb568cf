/*
 * Runs one letter type through save, duplicate check, listing, search, update, lookup and delete
 * against the letter-type controller service. Save fills the title, user and request fields and
 * takes only id, name and body from the caller.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_ControllerEMR_LetterTypeTests
    {
        const string Svc = VisitRecords.Path + "WebService_ControllerEMR_LetterType.asmx";

        public static string Save(string id, string name, string body) => Api.Post(Svc, "SaveLetterType", ("letter_id", id), ("user_id", Api.Admin),
            ("name", name), ("title", "Medical certificate"), ("body", body), ("RequestID", Api.Admin));

        [Fact]
        public void Letter_type_is_saved_found_updated_and_deleted()
        {
            string name = Api.Unique("LT");
            string saved = Save("", name, "Patient |name| was seen");
            Assert.StartsWith("Success~", saved);
            // A new save answers "Success~" followed by the id; that prefix is 8 characters long,
            // so Substring(8) leaves the id.
            string id = saved.Substring(8);
            Assert.Equal("Error~Duplicate Letter Type Name", Save("", name, "other"));
            Assert.Contains(id, Api.Post(Svc, "GetAllLetterTypeJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", name), ("RequestID", Api.Admin)));

            // Saving with an existing id updates that record and answers with the same id, while
            // an unknown id is refused.
            Assert.Equal("Success~" + id, Save(id, name, "Patient |name| rests"));
            Assert.Contains("Patient |name| rests", Api.PostXml(Svc, "GetLetterType", ("letter_id", id), ("RequestID", Api.Admin)).ToString());
            Assert.Equal("Error~System cannot find the record", Save("no-such-id", name, "x"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteLetterType", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(id, Api.Post(Svc, "GetAllLetterTypeJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteLetterType", ("letter_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }
    }
}
