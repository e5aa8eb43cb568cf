/*
 * Exposes FAQ records as an ASMX web service. Each method hands its arguments unchanged to the
 * same-named static method on Controller_Faq and returns what it returns, so listing, saving,
 * deleting and searching all happen there.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService lets browser script call these methods and get JSON back.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Faq : System.Web.Services.WebService
    {

        /// <summary>
        /// Filters reach the controller as unparsed strings in the same order they arrive.
        /// </summary>
        [WebMethod]
        public string GetAllFaqJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_Faq.GetAllFaqJSON(RequestID, from_date, to_date, search_period, search_date);
        }

        [WebMethod]
        public Zalmefen_FaqView GetFaq(string faq_id, string RequestID)
        {
            return Controller_Faq.GetFaq(faq_id, RequestID);
        }

        [WebMethod]
        public string DeleteFaq(string faq_id, string RequestID)
        {
            return Controller_Faq.DeleteFaq(faq_id, RequestID);
        }

        /// <summary>
        /// All fifteen values, entry_date and publish included, are strings passed in one fixed
        /// order. Adding or reordering a field means changing this signature and the controller's
        /// together.
        /// </summary>
        [WebMethod]
        public string SaveFaq(string faq_id, string category, string category_uni, string crop, string crop_uni, string question, string question_uni, string answer,
            string answer_uni, string user_id, string user_name, string entry_date, string publish, string remark, string RequestID)
        {
            return Controller_Faq.SaveFaq(faq_id, category, category_uni, crop, crop_uni, question, question_uni, answer, answer_uni, user_id, user_name, entry_date, publish, remark, RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Faq.do_single_search(search_text, RequestID);
        }
    }
}
