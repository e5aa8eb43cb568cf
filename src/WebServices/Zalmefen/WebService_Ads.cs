/*
 * Exposes ad records as an ASMX web service. Each web method passes its arguments unchanged to the
 * static method of the same name on Controller_Ads and returns that result, so all lookup,
 * filtering, saving and deletion live in the controller. The class keeps no state between calls.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;
using System.Text.Json;
using System.Data.Linq.SqlClient;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService lets browser script call these methods and receive JSON, beside the SOAP
    /// binding declared above.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Ads : System.Web.Services.WebService
    {

        /// <summary>
        /// The date and period filters arrive as raw strings and are not parsed or checked here.
        /// </summary>
        [WebMethod]
        public string GetAllAdsJSON(string RequestID, string from_date, string to_date, string search_period, string search_date)
        {
            return Controller_Ads.GetAllAdsJSON(RequestID, from_date, to_date, search_period, search_date);
        }


        [WebMethod]
        public Zalmefen_AdsView GetAds(string ads_id, string RequestID)
        {
            return Controller_Ads.GetAds(ads_id, RequestID);
        }

        [WebMethod]
        public string DeleteAds(string ads_id, string RequestID)
        {
            return Controller_Ads.DeleteAds(ads_id, RequestID);
        }

        [WebMethod]
        public string SaveAds(string ads_id, string cover_photo, string post_date, string remark, string RequestID)
        {
            return Controller_Ads.SaveAds(ads_id, cover_photo, post_date, remark, RequestID);
        }
        /// <summary>
        /// Free-text search entry point matching the one the other services offer, delegated as is.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Ads.do_single_search(search_text, RequestID);
        }
    }
}
