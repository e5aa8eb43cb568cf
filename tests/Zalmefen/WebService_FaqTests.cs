/*
 * Tests the FAQ web service. A question is saved unpublished, then updated with a user id and
 * published, then listed by entry date, searched and deleted.
 */
using Xunit;

namespace BRARETRO.Tests.Zalmefen
{
    public class WebService_FaqTests
    {
        static readonly string Svc = Zal.Svc("WebService_Faq");

        /// <summary>
        /// Every FAQ is saved with entry date 2022/12/1 and fixed category, crop and answer text.
        /// Only the id, question, user and publish flag vary.
        /// </summary>
        static string Save(string id, string question, string userId, string publish) => Api.Post(Svc, "SaveFaq", ("faq_id", id),
            ("category", "Pest"), ("category_uni", "Pest uni"), ("crop", "Rice"), ("crop_uni", "Rice uni"), ("question", question),
            ("question_uni", question + " uni"), ("answer", "Spray"), ("answer_uni", "Spray uni"), ("user_id", userId), ("user_name", "Farmer"),
            ("entry_date", "2022/12/1"), ("publish", publish), ("remark", ""), ("RequestID", Api.Admin));

        [Fact]
        public void Faq_is_saved_listed_by_entry_date_found_and_deleted()
        {
            string question = Api.Unique("Why");
            // A user id of undefined is accepted on create, and the update then sets it to 77.
            string id = Zal.Id(Save("", question, "undefined", "false"));
            Assert.Equal("Success~" + id, Save(id, question, "77", "true"));
            var faq = Api.PostXml(Svc, "GetFaq", ("faq_id", id), ("RequestID", Api.Admin));
            Assert.Equal("77", Zal.Field(faq, "UserID"));
            Assert.Equal("true", Zal.Field(faq, "Publish"));
            // The entry date is 1 December 2022, so this December period includes the record.
            Assert.Contains(question, Api.Post(Svc, "GetAllFaqJSON", ("RequestID", Api.Admin), ("from_date", "2022-12-01"), ("to_date", "2022-12-31"),
                ("search_period", "true"), ("search_date", "")));
            Assert.Equal("1~" + id, Api.Post(Svc, "do_single_search", ("search_text", question), ("RequestID", Api.Admin)));
            Assert.Equal("Success~", Api.Post(Svc, "DeleteFaq", ("faq_id", id), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "DeleteFaq", ("faq_id", id), ("RequestID", Api.Admin)));
            // The publish value maybe cannot be read as a flag, so the save fails.
            Assert.StartsWith("Error~", Save("", question, "7", "maybe"));
        }
    }
}
