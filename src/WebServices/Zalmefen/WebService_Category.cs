/*
 * Exposes category records as an ASMX web service whose four methods each forward their arguments
 * unchanged to the same-named static method on Controller_Category and return its result. Nothing
 * is validated or stored here.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService makes the methods callable from browser script with JSON replies.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Category : System.Web.Services.WebService
    {

        [WebMethod]
        public string GetAllCategoryJSON(string RequestID)
        {
            return Controller_Category.GetAllCategoryJSON(RequestID);
        }

        [WebMethod]
        public Zalmefen_CategoryView GetCategory(string category_id, string RequestID)
        {
            return Controller_Category.GetCategory(category_id, RequestID);
        }

        [WebMethod]
        public string DeleteCategory(string category_id, string RequestID)
        {
            return Controller_Category.DeleteCategory(category_id, RequestID);
        }

        /// <summary>
        /// category_name_uni is a second name field passed along in order with the others.
        /// </summary>
        [WebMethod]
        public string SaveCategory(string category_id, string category_name, string category_name_uni, string remark, string RequestID)
        {
            return Controller_Category.SaveCategory(category_id, category_name, category_name_uni, remark, RequestID);
        }
    }
}
