/*
 * Drives the expense-session service. Save posts a session with a fixed account code 5100. Field
 * reads one element from the XML detail. The first fact creates a session and finds it through
 * every listing and search. It then shows that a repeated title gets "(1)", renames the first
 * session, and deletes it. The second fact checks refusals for an unknown id and for an unknown
 * user.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_FinExpenseSessionTests
    {
        const string Svc = "/Modules/EMR/WebServices/WebService_FinExpenseSession.asmx";

        /// <summary>
        /// An empty id creates a session. Every save sends the same description, account code,
        /// sequence and search text.
        /// </summary>
        public static string Save(string id, string code, string title, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveExpenseSession", ("session_id", id), ("user_id", Api.Admin), ("code", code), ("title", title),
                ("desc", "Drug purchases"), ("acc_code", "5100"), ("seq", "1"), ("search", "drugs"), ("RequestID", requestId));
        }

        static string Field(string id, string name)
        {
            // Returns the value of the first element with that local name. First throws if the
            // element is missing.
            return Api.PostXml(Svc, "GetExpenseSession", ("session_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == name).Value;
        }

        [Fact]
        public void Session_is_opened_listed_renamed_on_a_repeated_title_and_closed()
        {
            string code = Api.Unique("ES");
            string saved = Save("", code, code + " Drugs");
            Assert.StartsWith("Success~", saved);
            // Substring(8) removes "Success~" and leaves the id.
            string id = saved.Substring(8);
            Assert.Equal("5100", Field(id, "AccountCode"));
            Assert.Contains(code, Api.Post(Svc, "GetAllExpenseSessionJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.Post(Svc, "GetAllExpenseSessionDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Api.Post(Svc, "SearchAllSessionDetailJSON", ("RequestID", Api.Admin), ("searchText", code)));
            Assert.Contains(id, Api.PostXml(Svc, "GetAllExpenseSession", ("RequestID", Api.Admin)).ToString());
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            // a second session of the same title gets "(1)" after it
            string second = Save("", code + "B", code + " Drugs").Substring(8);
            Assert.Equal(code + " Drugs(1)", Field(second, "SessionTitle"));
            // Both sessions match the code prefix. When the count is not exactly one, the reply
            // starts with 0 and gives the count.
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // Saving with an existing id renames the session and keeps its id.
            Assert.Equal("Success~" + id, Save(id, code, code + " Clinic"));
            Assert.Equal(code + " Clinic", Field(id, "SessionTitle"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteExpenseSession", ("session_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            Assert.DoesNotContain(id, Api.Post(Svc, "GetAllExpenseSessionJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteExpenseSession", ("session_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Unknown_session_and_user_without_rights_are_refused()
        {
            Assert.Equal("Error~System cannot find the record", Save("no-such-session", "X", "X"));
            // The requestId NOBODY is refused on create and on delete.
            Assert.Equal("Error~No Access.", Save("", Api.Unique("ES"), "Y", "NOBODY"));
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteExpenseSession", ("session_id", "x"), ("user_id", "NOBODY"), ("RequestID", "NOBODY")));
            // The listing call fails for this caller. Only the text of the failure is checked for
            // No Access.
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllExpenseSessionJSON", ("RequestID", "NOBODY")));
        }
    }
}
