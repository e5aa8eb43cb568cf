/*
 * Exposes four news category operations (list, fetch, delete, save) as ASMX web methods that
 * script can call. Each forwards its arguments in order to the same-named static method of
 * Controller_News_Category and returns the result unchanged. The class has no state.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_News_Category
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_News_Category : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllNewsCategoryJSON(string RequestID)
        {
            return Controller_News_Category.GetAllNewsCategoryJSON(RequestID);
        }


        /// <summary>
        /// The view object is serialized by the framework, and a null from the controller reaches
        /// the caller as null.
        /// </summary>
        [WebMethod]
        public Zalmefen_NewsCategoryView GetNewsCategory(string news_category_id, string RequestID)
        {
            return Controller_News_Category.GetNewsCategory(news_category_id, RequestID);
        }




        [WebMethod]
        public string DeleteNewsCategory(string news_category_id, string RequestID)
        {
            return Controller_News_Category.DeleteNewsCategory(news_category_id, RequestID);
        }

        /// <summary>
        /// category_name and category_value are adjacent strings passed by position, so an
        /// accidental swap compiles and stores each in the other's place.
        /// </summary>
        [WebMethod]
        public string SaveNewsCategory(string news_category_id, string category_name, string category_value, string remark, string RequestID)
        {
            return Controller_News_Category.SaveNewsCategory(news_category_id, category_name, category_value, remark, RequestID);
        }
    }
}
