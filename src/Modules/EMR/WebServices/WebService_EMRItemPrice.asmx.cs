/*
 * Exposes item price records as script-callable web methods that forward string arguments to
 * static methods of Controller_EMRItemPrice. No state is kept and nothing is validated here. List
 * and single-record methods return view objects that the framework serializes; save, delete,
 * listing and search return the controller's strings.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRItemPrice
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRItemPrice : System.Web.Services.WebService
    {


        [WebMethod]
        public List<EMR_ItemPriceView> GetAllPrice(string RequestID)
        {
            // The new list is replaced by the controller's result before it is returned.
            List<EMR_ItemPriceView> returnList = new List<EMR_ItemPriceView>();
            returnList = Controller_EMRItemPrice.GetAllPrice(RequestID);
            return returnList;
        }

        [WebMethod]
        public EMR_ItemPriceView GetPrice(string price_id, string RequestID)
        {
            // The view created here is discarded, and the controller's result is returned as is.
            BRARETRO.Modules.EMR.LINQs.EMR_ItemPriceView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_ItemPriceView();
            returnRec = Controller_EMRItemPrice.GetPrice(price_id, RequestID);
            return returnRec;
        }

        [WebMethod]
        public string DeletePrice(string price_id, string user_id, string RequestID)
        {
            return Controller_EMRItemPrice.DeletePrice(price_id, user_id, RequestID);
        }

        /// <summary>
        /// The price arrives and is forwarded as a string; any numeric parsing or rejection of bad
        /// input happens in the controller.
        /// </summary>
        [WebMethod]
        public string SavePrice(string price_id, string user_id, string item_id, string unit_id, string price, string RequestID)
        {
            return Controller_EMRItemPrice.SavePrice(price_id, user_id, item_id, unit_id, price, RequestID);
        }

        /// <summary>
        /// Unlike GetAllPriceJSON below, this call is scoped to a single item_id.
        /// </summary>
        [WebMethod]
        public string GetAllPriceDataJSON(string item_id, string RequestID)
        {
            return Controller_EMRItemPrice.GetAllPriceDataJSON(item_id, RequestID);
        }

        [WebMethod]
        public string GetAllPriceJSON(string RequestID)
        {
            return Controller_EMRItemPrice.GetAllPriceJSON(RequestID);
        }

        /// <summary>
        /// Takes only uom_id, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetPriceByUOM(string uom_id)
        {
            return Controller_EMRItemPrice.GetPriceByUOM(uom_id);
        }


        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRItemPrice.do_single_search(search_text, RequestID);
        }

        /// <summary>
        /// Returns the controller's view directly without a placeholder. Like GetPriceByUOM, it
        /// takes no RequestID and passes item_id before unit_id.
        /// </summary>
        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.EMR_ItemPriceView GetPriceByItemWithUnit(string item_id, string unit_id)
        {
            BRARETRO.Modules.EMR.LINQs.EMR_ItemPriceView price = Controller_EMRItemPrice.GetPriceByItemWithUnit(item_id, unit_id);
            return price;
        }

    }
}
