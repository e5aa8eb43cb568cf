/*
 * Exposes news items over ASMX web methods that script can call, including a date-filtered
 * listing. Every method forwards its arguments in order to the same-named static method of
 * Controller_News and returns that value. The class holds no fields, so each call stands alone.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_News
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_News : System.Web.Services.WebService
    {
        /// <summary>
        /// The date filters arrive as text with search_period before search_date. The Order and
        /// SaleInvoice services take search_date before search_period, so callers that reuse
        /// argument lists across services must reorder them.
        /// </summary>
        [WebMethod]
        public string GetAllNewsJSON(string RequestID,string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_News.GetAllNewsJSON(RequestID,from_date, to_date, search_period, search_date);
        }


        [WebMethod]
        public Zalmefen_NewsView GetNews(string news_id,string RequestID)
        {
            return Controller_News.GetNews(news_id, RequestID);
        }




        /// <summary>
        /// Only news_id and RequestID are sent on; no user id is passed for the delete.
        /// </summary>
        [WebMethod]
        public string DeleteNews(string news_id, string RequestID)
        {
            return Controller_News.DeleteNews(news_id, RequestID);
        }




        /// <summary>
        /// All twelve inputs are strings passed by position, and title/title_uni and
        /// description/description_uni are adjacent pairs. A swapped pair would compile and save
        /// the wrong text in each field. post_date and notifications are not parsed here.
        /// </summary>
        [WebMethod]
        public string SaveNews(string news_id, string source, string title,string title_uni, string categoryID, string description,string description_uni, string coverphoto,string notifications, string post_date, string remark, string RequestID)
        {
            return Controller_News.SaveNews(news_id, source, title,title_uni, categoryID, description, description_uni , coverphoto, notifications, post_date, remark, RequestID);
        }


        

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_News.do_single_search(search_text, RequestID);
        }
    }
}
