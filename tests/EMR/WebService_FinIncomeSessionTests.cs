/*
 * Tests the income-session web service. A session is opened, read back field by field, found in
 * every list and search, and a second session with the same title is added. The first session is
 * then renamed and deleted, and a second deletion is refused. Save is public so that the income
 * tests can open the session their incomes belong to. A second test checks refusals for an unknown
 * id and for a requester without rights.
 */
using Xunit;

namespace BRARETRO.Tests.EMR
{
    public class WebService_FinIncomeSessionTests
    {
        const string Svc = "/Modules/EMR/WebServices/WebService_FinIncomeSession.asmx";

        /// <summary>
        /// An empty id creates a session, and the reply is "Success~" followed by the id. The
        /// account code is fixed at 4100, which the test reads back.
        /// </summary>
        public static string Save(string id, string code, string title, string requestId = Api.Admin)
        {
            return Api.Post(Svc, "SaveIncomeSession", ("session_id", id), ("user_id", Api.Admin), ("code", code), ("title", title),
                ("desc", "Clinic fees"), ("acc_code", "4100"), ("seq", "1"), ("search", "fees"), ("RequestID", requestId));
        }

        /// <summary>
        /// Reads one element of the GetIncomeSession XML by its local name. First throws if no
        /// element has that name.
        /// </summary>
        static string Field(string id, string name)
        {
            return Api.PostXml(Svc, "GetIncomeSession", ("session_id", id), ("RequestID", Api.Admin)).Elements().First(e => e.Name.LocalName == name).Value;
        }

        [Fact]
        public void Session_is_opened_listed_renamed_on_a_repeated_title_and_closed()
        {
            string code = Api.Unique("IS");
            string saved = Save("", code, code + " Fees");
            Assert.StartsWith("Success~", saved);
            // Cuts off the eight characters of "Success~" to leave the session id.
            string id = saved.Substring(8);
            Assert.Equal("4100", Field(id, "AccountCode"));
            Assert.Contains(code, Api.Post(Svc, "GetAllIncomeSessionJSON", ("RequestID", Api.Admin)));
            Assert.Contains(code, Api.Post(Svc, "GetAllIncomeSessionDataJSON", ("RequestID", Api.Admin)));
            Assert.Contains(id, Api.Post(Svc, "SearchAllSessionDetailJSON", ("RequestID", Api.Admin), ("searchText", code)));
            Assert.Contains(id, Api.PostXml(Svc, "GetAllIncomeSession", ("RequestID", Api.Admin)).ToString());
            // One match returns code 1 and the id.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));

            // a second session of the same title gets "(1)" after it
            string second = Save("", code + "B", code + " Fees").Substring(8);
            // The second session's code is the first code plus "B", so only the title repeats.
            Assert.Equal(code + " Fees(1)", Field(second, "SessionTitle"));
            // Both codes contain the first code, so the search now matches two sessions and
            // reports a count.
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", code), ("RequestID", Api.Admin)));
            // An update replies with the id alone, with no third part, unlike expense and income
            // saves.
            Assert.Equal("Success~" + id, Save(id, code, code + " Clinic"));
            Assert.Equal(code + " Clinic", Field(id, "SessionTitle"));

            Assert.Equal("Success~", Api.Post(Svc, "DeleteIncomeSession", ("session_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
            // After deletion the session no longer appears in the JSON list.
            Assert.DoesNotContain(id, Api.Post(Svc, "GetAllIncomeSessionJSON", ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteIncomeSession", ("session_id", id), ("user_id", Api.Admin), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void Unknown_session_and_user_without_rights_are_refused()
        {
            // A non-empty id that is not found is refused, not created.
            Assert.Equal("Error~System cannot find the record", Save("no-such-session", "X", "X"));
            Assert.Equal("Error~No Access.", Save("", Api.Unique("IS"), "Y", "NOBODY"));
            // Deletion checks rights before it looks for the record, so even a made-up id gets the
            // access error.
            Assert.Equal("Error~No Access.", Api.Post(Svc, "DeleteIncomeSession", ("session_id", "x"), ("user_id", "NOBODY"), ("RequestID", "NOBODY")));
            Assert.Contains("No Access.", Api.PostFailing(Svc, "GetAllIncomeSessionJSON", ("RequestID", "NOBODY")));
        }
    }
}
