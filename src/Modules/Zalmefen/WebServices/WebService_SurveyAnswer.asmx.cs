/*
 * Exposes survey answer maintenance as an ASMX web service callable by SOAP and, through
 * ScriptService, by JSON from script. Every web method forwards its arguments unchanged to the
 * static method of the same name on Controller_SurveyAnswer. GetSurveyAnswer returns the view row
 * itself, which the service serializes; the other methods return strings.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_SurveyAnswer
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SurveyAnswer : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllSurveyAnswerJSON(string RequestID)
        {
            return Controller_SurveyAnswer.GetAllSurveyAnswerJSON(RequestID);
        }

        /// <summary>
        /// This method takes RequestID first and survey_id second, unlike the other methods, which
        /// put RequestID last. The controller call keeps the same order.
        /// </summary>
        [WebMethod]
        public string GetAllAnswerJSONBySurvey(string RequestID, string survey_id)
        {
            return Controller_SurveyAnswer.GetAllAnswerJSONBySurvey(RequestID, survey_id);
        }

        [WebMethod]
        public Zalmefen_SurveyAnswerView GetSurveyAnswer(string answer_id, string RequestID)
        {
            return Controller_SurveyAnswer.GetSurveyAnswer(answer_id, RequestID);
        }

        [WebMethod]
        public string DeleteSurveyAnswer(string answer_id, string RequestID)
        {
            return Controller_SurveyAnswer.DeleteSurveyAnswer(answer_id, RequestID);
        }

        /// <summary>
        /// survey_id comes after the four answers, and all the strings pass by position. A swap
        /// would compile and hand the controller the wrong values.
        /// </summary>
        [WebMethod]
        public string SaveSurveyAnswer(string answer_id, string mobile, string customer_name, string customer_phone, string answerA, string answerB, string answerC, string answerD, string survey_id, string remark, string RequestID)
        {
            return Controller_SurveyAnswer.SaveSurveyAnswer(answer_id, mobile, customer_name, customer_phone, answerA, answerB, answerC, answerD, survey_id, remark, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_SurveyAnswer.do_single_search(search_text, RequestID);
        }
    }
}
