/*
 * Exercises the survey web service over one survey's life: create, rename under the same id, read
 * back, list, search and delete. A repeated delete must report the survey missing.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_SurveyTests
    {
        static readonly string Svc = Zal.Svc("WebService_Survey");

        /// <summary>
        /// Public so the survey-answer tests can create the survey their answers point to. An empty
        /// id creates a survey and an existing id updates it.
        /// </summary>
        public static string Save(string id, string question) => Api.Post(Svc, "SaveSurvey", ("survey_id", id), ("question", question), ("option", "single"),
            ("optionA", "Yes"), ("optionB", "No"), ("optionC", "Maybe"), ("optionD", "Later"), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Survey_is_saved_updated_found_and_deleted()
        {
            string question = Api.Unique("Like");
            string id = Zal.Id(Save("", question));
            Assert.Equal("Success~" + id, Save(id, question + "B"));
            Assert.Equal("single", Zal.Field(Api.PostXml(Svc, "GetSurvey", ("survey_id", id), ("RequestID", Api.Admin)), "Option"));
            Assert.Contains(question + "B", Api.Post(Svc, "GetAllSurveyJSON", ("RequestID", Api.Admin)));
            // The search by the old text still finds the renamed survey, since question + "B"
            // contains it.
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", question), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteSurvey", ("survey_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteSurvey", ("survey_id", id), ("RequestID", Api.Admin)));
        }
    }
}
