/*
 * Exposes survey maintenance as an ASMX web service that answers SOAP and, through ScriptService,
 * JSON calls from browser script. Each web method passes its arguments unchanged to the static
 * method of the same name on Controller_Survey and returns that result. All reading, saving,
 * deleting and searching therefore happens in the controller.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Survey
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Survey : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllSurveyJSON(string RequestID)
        {
            return Controller_Survey.GetAllSurveyJSON(RequestID);
        }

        [WebMethod]
        public Zalmefen_SurveyView GetSurvey(string survey_id, string RequestID)
        {
            return Controller_Survey.GetSurvey(survey_id, RequestID);
        }

        [WebMethod]
        public string DeleteSurvey(string survey_id, string RequestID)
        {
            return Controller_Survey.DeleteSurvey(survey_id, RequestID);
        }

        /// <summary>
        /// Every argument is a string passed by position. Reordering them here or in the controller
        /// still compiles but shifts values between fields.
        /// </summary>
        [WebMethod]
        public string SaveSurvey(string survey_id, string question, string option, string optionA, string optionB, string optionC, string optionD, string remark, string RequestID)
        {
            return Controller_Survey.SaveSurvey(survey_id, question, option, optionA, optionB, optionC, optionD, remark, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Survey.do_single_search(search_text, RequestID);
        }
    }
}
