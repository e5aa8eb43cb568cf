/*
 * Serves favourite records over ASMX and script calls. Five of the six web methods forward their
 * arguments to the same-named static method of Controller_OrdFavourite. GetFavourite instead
 * queries LINQ_ZalmefenDataContext directly, so a change to how favourites are read must be made
 * both here and in the controller.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_OrdFavourite
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_OrdFavourite : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllFavouriteJSON( string RequestID)
        {
            return Controller_OrdFavourite.GetAllFavouriteJSON(RequestID);
        }

        /// <summary>
        /// The typed list is serialized by the framework, while GetAllFavouriteJSON above returns a
        /// controller-built string.
        /// </summary>
        [WebMethod]
        public List<ORD_FavouriteView> GetAllFavourite(string RequestID)
        {
            return Controller_OrdFavourite.GetAllFavourite(RequestID);
        }

        [WebMethod]
        public ORD_FavouriteView GetFavourite(string favourite_id, string RequestID)
        {
            // A new data context is created on each call, so every lookup reads current database
            // rows and nothing is cached between requests.
            LINQ_ZalmefenDataContext db = new LINQ_ZalmefenDataContext();


            // Keeps only rows whose FavouriteID equals favourite_id and whose Active is true.
            // FirstOrDefault returns null when nothing matches, for example when an id's only row
            // is inactive. If several active rows share the id, the first row the database returns
            // is used, because no order is given.
            return db.ORD_FavouriteViews.Where(c => c.FavouriteID == favourite_id && c.Active == true).FirstOrDefault();

        }

        [WebMethod]
        public string DeleteFavourite(string favourite_id, string RequestID)
        {
            return Controller_OrdFavourite.DeleteFavourite(favourite_id, RequestID);
        }

        [WebMethod]
        public string SaveFavourite(string favourite_id, string date, string mobile, string type, string title, string url, string item_id, string RequestID)
        {
            return Controller_OrdFavourite.SaveFavourite(favourite_id, date, mobile, type, title, url, item_id, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_OrdFavourite.do_single_search(search_text, RequestID);
        }
    }
}
