/*
 * Exposes news listing, lookup, save, delete and search as ASMX methods callable from client
 * script. Each method hands its arguments unchanged to the static Controller_News and returns its
 * result. The list and single-item methods return POR_NewsView entities, which the framework
 * serializes, and the rest return the controller's string.
 */
using BRARETRO.Modules.Single_Portal.Controllers;
using BRARETRO.Modules.Single_Portal.LINQs;
using System.Collections.Generic;
using System.Web.Services;

namespace BRARETRO.Modules.Single_Portal.WebServices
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
        [WebMethod]
        public List<POR_NewsView> GetAllNews(string RequestID)
        {
            return Controller_News.GetAllNews(RequestID);
        }

        [WebMethod]
        public POR_NewsView GetNews(string news_id, string RequestID)
        {
            return Controller_News.GetNews(news_id, RequestID);
        }

        /// <summary>
        /// user_id is forwarded alongside news_id, and this method performs no check on either.
        /// </summary>
        [WebMethod]
        public string DeleteNews(string news_id, string user_id, string RequestID)
        {
            return Controller_News.DeleteNews(news_id, user_id, RequestID);
        }

        /// <summary>
        /// Every field, date and status included, arrives as a string. The thirteen values are
        /// passed positionally, so their order must match Controller_News.SaveNews.
        /// </summary>
        [WebMethod]
        public string SaveNews(string news_id, string user_id, string title, string group, string coverphoto, string tag, string date, string status, string body, string info, string remark, string newsno, string RequestID)
        {
            return Controller_News.SaveNews(news_id, user_id, title, group, coverphoto, tag, date, status, body, info, remark, newsno, RequestID);
        }

        /// <summary>
        /// Here RequestID comes first, unlike in the other methods, and the date and period filters
        /// follow in the controller's order.
        /// </summary>
        [WebMethod]
        public string GetAllNewsJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_News.GetAllNewsJSON(RequestID, from_date, to_date, search_period, search_date);
        }

        [WebMethod]
        public string GetAllNewsDataJSON(string RequestID)
        {
            return Controller_News.GetAllNewsDataJSON(RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_News.do_single_search(search_text, RequestID);
        }
    }
}
