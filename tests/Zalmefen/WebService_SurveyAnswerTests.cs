/*
 * Exercises the survey-answer web service against a survey made through
 * WebService_SurveyTests.Save. Two answers are saved and one is updated and read back. Both are
 * listed and searched, then the first is deleted and checked as gone.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_SurveyAnswerTests
    {
        static readonly string Svc = Zal.Svc("WebService_SurveyAnswer");

        /// <summary>
        /// An empty id creates an answer and a known id updates it. Only the id, customer, survey
        /// and answerA vary, and every call goes as Api.Admin.
        /// </summary>
        static string Save(string id, string customer, string survey, string answerA) => Api.Post(Svc, "SaveSurveyAnswer", ("answer_id", id),
            ("mobile", "M-9"), ("customer_name", customer), ("customer_phone", "0977"), ("answerA", answerA), ("answerB", ""), ("answerC", ""),
            ("answerD", ""), ("survey_id", survey), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Answers_are_saved_for_a_survey_listed_with_its_question_and_deleted()
        {
            string question = Api.Unique("Like");
            string survey = Zal.Id(WebService_SurveyTests.Save("", question));
            string customer = Api.Unique("Cust");
            string id = Zal.Id(Save("", customer, survey, "Yes"));
            // The second name extends the first, so searching for customer matches both rows and
            // gives the count of 2 checked below.
            Zal.Id(Save("", customer + "2", survey, "No"));
            Assert.Equal("Success~" + id, Save(id, customer, survey, "Maybe"));
            var answer = Api.PostXml(Svc, "GetSurveyAnswer", ("answer_id", id), ("RequestID", Api.Admin));
            Assert.Equal("Maybe", Zal.Field(answer, "AnswerA"));
            // The answer's XML carries its survey's question as well as its own fields.
            Assert.Equal(question, Zal.Field(answer, "Question"));
            string bySurvey = Api.Post(Svc, "GetAllAnswerJSONBySurvey", ("RequestID", Api.Admin), ("survey_id", survey));
            Assert.Contains(customer + "2", bySurvey);
            Assert.Contains(question, Api.Post(Svc, "GetAllSurveyAnswerJSON", ("RequestID", Api.Admin)));
            Assert.Equal("0~Found 2 record(s).", Api.Post(Svc, "do_single_search", ("search_text", customer), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteSurveyAnswer", ("answer_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteSurveyAnswer", ("answer_id", id), ("RequestID", Api.Admin)));
            // The trailing quote matches only the deleted name as a closed string, so the
            // surviving customer + "2" row cannot satisfy it.
            Assert.DoesNotContain(customer + "\"", Api.Post(Svc, "GetAllAnswerJSONBySurvey", ("RequestID", Api.Admin), ("survey_id", survey)));
        }
    }
}
