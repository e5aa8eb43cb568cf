/*
 * Exposes survey question records through ASMX web methods that script can call. Every method
 * forwards its arguments in order to the same-named static method of Controller_Question and
 * returns the result unchanged. The class keeps no state.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Question
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Question : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllQuestionJSON(string RequestID)
        {
            return Controller_Question.GetAllQuestionJSON(RequestID);
        }


        [WebMethod]
        public Zalmefen_QuestionView GetQuestion(string question_id, string RequestID)
        {
            return Controller_Question.GetQuestion(question_id, RequestID);
        }




        /// <summary>
        /// Deleting needs only question_id and RequestID; no user id is passed on.
        /// </summary>
        [WebMethod]
        public string DeleteQuestion(string question_id, string RequestID)
        {
            return Controller_Question.DeleteQuestion(question_id, RequestID);
        }



        /// <summary>
        /// question_seq, ques_priority, is_mandatory and is_important are all strings rather than
        /// numbers or bools and are forwarded without conversion. Since they are adjacent, swapping
        /// two of them compiles and saves wrong values.
        /// </summary>
        [WebMethod]
        public string SaveQuestion(string question_id, string question_no, string question_text, string question_seq, string ques_priority, string is_mandatory, string is_important, string RequestID)
        {
            return Controller_Question.SaveQuestion(question_id, question_no, question_text, question_seq, ques_priority, is_mandatory, is_important, RequestID);
        }

        /// <summary>
        /// Any search_text, empty or null included, goes to the controller unchanged.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Question.do_single_search(search_text, RequestID);
        }
    }
}
