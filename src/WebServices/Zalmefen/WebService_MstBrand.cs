/*
 * Exposes brand master data as an ASMX web service. Each method forwards to the same-named static
 * method on Controller_MstBrand. Listing is offered twice: as a typed list serialized by the
 * service, and as a JSON string built by the controller.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService makes the methods reachable from browser script with JSON replies.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstBrand : System.Web.Services.WebService
    {

        /// <summary>
        /// Returns typed view objects that the service layer serializes itself.
        /// </summary>
        [WebMethod]
        public List<Mst_BrandView> GetAllBrand(string RequestID)
        {
            return Controller_MstBrand.GetAllBrand(RequestID);
        }
        [WebMethod]
        public Mst_BrandView GetBrand(string Brand_id, string RequestID)
        {
            return Controller_MstBrand.GetBrand(Brand_id, RequestID);
        }

        /// <summary>
        /// Delete takes a user_id as well as the brand id and passes both on.
        /// </summary>
        [WebMethod]
        public string DeleteBrand(string Brand_id, string user_id, string RequestID)
        {
            return Controller_MstBrand.DeleteBrand(Brand_id, user_id, RequestID);
        }

        [WebMethod]
        public string SaveBrand(string Brand_id, string user_id, string Brand_code, string Brand_name, string description, string RequestID)
        {
            return Controller_MstBrand.SaveBrand(Brand_id, user_id, Brand_code, Brand_name, description, RequestID);
        }
        /// <summary>
        /// Returns a string the controller has already formatted, unlike GetAllBrand above.
        /// </summary>
        [WebMethod]
        public string GetAllBrandJSON(string RequestID)
        {
            return Controller_MstBrand.GetAllBrandJSON(RequestID);
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstBrand.do_single_search(search_text, RequestID);
        }
    }
}
