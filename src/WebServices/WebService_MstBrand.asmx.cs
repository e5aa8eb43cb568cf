/*
 * Serves brands: a typed list, a single record, save, delete, a string listing and free-text
 * search. Each method relays its arguments to a static method of Controller_MstBrand and returns
 * the result unchanged. No state is kept between calls, and no argument is checked here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Data.Linq;
using System.Web.Script.Serialization;


namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstBrand
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstBrand : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a List of Mst_BrandView objects, which the framework serializes for the caller.
        /// </summary>
        [WebMethod]
        public List<Mst_BrandView> GetAllBrand(String RequestID)
        {
            return Controller_MstBrand.GetAllBrand(RequestID);

        }

        /// <summary>
        /// Looks up one brand by Brand_id.
        /// </summary>
        [WebMethod]
        public Mst_BrandView GetBrand(String Brand_id, String RequestID)
        {

            return Controller_MstBrand.GetBrand(Brand_id, RequestID);

        }

        /// <summary>
        /// user_id travels with Brand_id for the delete.
        /// </summary>
        [WebMethod]
        public String DeleteBrand(String Brand_id, string user_id,  String RequestID)
        {

            return Controller_MstBrand.DeleteBrand(Brand_id, user_id, RequestID);

        }

        /// <summary>
        /// Brand_code, Brand_name and description go on in declared order, unvalidated.
        /// </summary>
        [WebMethod]
        public String SaveBrand(String Brand_id, string user_id, String Brand_code,String Brand_name,
            String description, String RequestID)
        {

            return Controller_MstBrand.SaveBrand(Brand_id, user_id, Brand_code, Brand_name, description, RequestID);

        }
        
        /// <summary>
        /// Returns the controller's string for all brands.
        /// </summary>
        [WebMethod]
        public String GetAllBrandJSON(String RequestID)
        {

            return Controller_MstBrand.GetAllBrandJSON(RequestID);

        }

        /// <summary>
        /// search_text is forwarded as typed.
        /// </summary>
        [WebMethod]
        public String do_single_search(string search_text, String RequestID)
        {
            return Controller_MstBrand.do_single_search(search_text, RequestID);
        }
    }
}
