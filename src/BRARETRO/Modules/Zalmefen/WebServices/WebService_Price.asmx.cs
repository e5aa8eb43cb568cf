/*
 * Exposes price records through ASMX web methods that script can call. Each method forwards its
 * arguments in order to the same-named static method of Controller_Price and returns that value
 * unchanged. The class has no fields, so no data carries over between calls.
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
    /// Summary description for WebService_Price
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Price : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllPriceJSON(string RequestID)
        {
            return Controller_Price.GetAllPriceJSON(RequestID);
        }


        [WebMethod]
        public Zalmefen_PriceView GetPrice(string price_id, string RequestID)
        {
            return Controller_Price.GetPrice(price_id, RequestID);
        }




        /// <summary>
        /// The delete passes only price_id and RequestID on; no user id is sent.
        /// </summary>
        [WebMethod]
        public string DeletePrice(string price_id, string RequestID)
        {
            return Controller_Price.DeletePrice(price_id, RequestID);
        }




        /// <summary>
        /// price, date and updown all arrive as text and are not parsed here. The four id arguments
        /// (market, category, commodity, unit) are adjacent strings, so a swapped pair compiles and
        /// would store the wrong reference.
        /// </summary>
        [WebMethod]
        public string SavePrice(string price_id, string date, string market_id, string category_id, string commodity_id, string unit_id, string price, string updown, string remark, string RequestID)
        {
            return Controller_Price.SavePrice(price_id, date, market_id, category_id, commodity_id, unit_id, price, updown, remark, RequestID);
        }




        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Price.do_single_search(search_text, RequestID);
        }
    }
}
