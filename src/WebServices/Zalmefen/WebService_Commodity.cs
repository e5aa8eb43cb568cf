/*
 * Exposes commodity records as an ASMX web service. Every method forwards its arguments unchanged
 * to the same-named static method on Controller_Commodity and returns that result, keeping no
 * state and doing no checks of its own.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// ScriptService allows JSON calls from browser script besides SOAP.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Commodity : System.Web.Services.WebService
    {

        [WebMethod]
        public string GetAllCommodityJSON(string RequestID)
        {
            return Controller_Commodity.GetAllCommodityJSON(RequestID);
        }

        [WebMethod]
        public Zalmefen_CommodityView GetCommodity(string commodity_id, string RequestID)
        {
            return Controller_Commodity.GetCommodity(commodity_id, RequestID);
        }

        [WebMethod]
        public string DeleteCommodity(string commodity_id, string RequestID)
        {
            return Controller_Commodity.DeleteCommodity(commodity_id, RequestID);
        }

        /// <summary>
        /// Unlike SaveCategory, this also carries a category_id through to the controller along
        /// with the two name fields.
        /// </summary>
        [WebMethod]
        public string SaveCommodity(string commodity_id, string commodity_name, string commodity_name_uni, string category_id, string remark, string RequestID)
        {
            return Controller_Commodity.SaveCommodity(commodity_id, commodity_name, commodity_name_uni, category_id, remark, RequestID);
        }
        /// <summary>
        /// Search takes only the text and RequestID, with no date filters.
        /// </summary>
        [WebMethod]
        public string do_single_search( string search_text, string RequestID)
        {
            return Controller_Commodity.do_single_search( search_text, RequestID);
        }
    }
}
