/*
 * Exposes market records as an ASMX web service whose four methods pass their arguments unchanged
 * to the same-named static methods on Controller_Market and return the results. There is no search
 * method here.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService permits JSON calls from browser script.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Market : System.Web.Services.WebService
    {

        [WebMethod]
        public string GetAllMarketJSON(string RequestID)
        {
            return Controller_Market.GetAllMarketJSON(RequestID);
        }

        [WebMethod]
        public Zalmefen_MarketView GetMarket(string market_id, string RequestID)
        {
            return Controller_Market.GetMarket(market_id, RequestID);
        }

        [WebMethod]
        public string DeleteMarket(string market_id, string RequestID)
        {
            return Controller_Market.DeleteMarket(market_id, RequestID);
        }

        /// <summary>
        /// Arguments are forwarded positionally, so their order must match
        /// Controller_Market.SaveMarket.
        /// </summary>
        [WebMethod]
        public string SaveMarket(string market_id, string market_name, string market_name_uni, string remark, string RequestID)
        {
            return Controller_Market.SaveMarket(market_id, market_name, market_name_uni, remark, RequestID);
        }
    }
}
