/*
 * Tests the question service by saving a question with a decimal sequence and a mandatory flag,
 * then reading, listing and searching it. It also checks that an update with a flag value that is
 * not a boolean is rejected, and that the record can still be deleted afterwards.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_QuestionTests
    {
        static readonly string Svc = Zal.Svc("WebService_Question");

        /// <summary>
        /// The sequence is sent as "2.5" and read back as "2.50". The question number comes from
        /// Api.Unique so the search finds only this record.
        /// </summary>
        static string Save(string id, string no, string mandatory) => Api.Post(Svc, "SaveQuestion", ("question_id", id), ("question_no", no),
            ("question_text", "How much?"), ("question_seq", "2.5"), ("ques_priority", "High"), ("is_mandatory", mandatory), ("is_important", "false"),
            ("RequestID", Api.Admin));

        [Fact]
        public void Question_is_saved_found_and_deleted()
        {
            string no = Api.Unique("Q");
            string id = Zal.Id(Save("", no, "true"));
            var question = Api.PostXml(Svc, "GetQuestion", ("question_id", id), ("RequestID", Api.Admin));
            Assert.Equal("2.50", Zal.Field(question, "QuestionSeq"));
            Assert.Equal("true", Zal.Field(question, "IsMandatory"));
            Assert.Contains(no, Api.Post(Svc, "GetAllQuestionJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", no), ("RequestID", Api.Admin)));
            // "sometimes" is not a boolean, so this update must return an Error~ reply, and only
            // that prefix is checked. The delete that follows still succeeds, so the failed save
            // did not remove the record.
            Assert.StartsWith("Error~", Save(id, no, "sometimes"));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteQuestion", ("question_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteQuestion", ("question_id", id), ("RequestID", Api.Admin)));
        }
    }
}
