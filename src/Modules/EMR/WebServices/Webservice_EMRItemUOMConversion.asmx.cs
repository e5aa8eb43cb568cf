/*
 * Exposes conversions between an item's units of measure through script-callable web methods. They
 * forward string arguments to static methods of Controller_EMRItemUOMConversion. No state is kept
 * and no argument is checked here. Lookups return view objects that the framework serializes, and
 * the other calls return the controller's strings. Some public method names differ in spelling
 * from the controller methods they call.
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
using Newtonsoft.Json.Linq;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for Webservice_EMRItemUOMConversion
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Webservice_EMRItemUOMConversion : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_ItemUOMConversionView> GetAllUOMCoverstion(string RequestID)
        {
            // The list built here is replaced by the controller's result before it is serialized.
            List<EMR_ItemUOMConversionView> returnList = new List<EMR_ItemUOMConversionView>();
            returnList = Controller_EMRItemUOMConversion.GetAllUOMCoverstion(RequestID);
            return returnList;
        }

        [WebMethod]
        public EMR_ItemUOMConversionView GetUOMCoverstion(string uom_cov_id, string RequestID)
        {
            // The placeholder view is overwritten, so an unknown uom_cov_id returns whatever the
            // controller gives back.
            BRARETRO.Modules.EMR.LINQs.EMR_ItemUOMConversionView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_ItemUOMConversionView();
            returnRec = Controller_EMRItemUOMConversion.GetUOMCoverstion(uom_cov_id, RequestID);
            return returnRec;
        }

        /// <summary>
        /// Clients call this method as DeleteUOMConvertion, but it forwards to the controller's
        /// DeleteUOMConverstion. A rename on either side has to account for both spellings.
        /// </summary>
        [WebMethod]
        public string DeleteUOMConvertion(string uom_cov_id, string user_id, string RequestID)
        {
            return Controller_EMRItemUOMConversion.DeleteUOMConverstion(uom_cov_id, user_id, RequestID);
        }

        /// <summary>
        /// Forwards ten strings by position, with fromuom before touom and the conversion value
        /// after them. Exchanging fromuom and touom would compile without error.
        /// </summary>
        [WebMethod]
        public string SaveUOMConverstion(string uom_cov_id, string user_id, string item_id, string fromuom, string touom, string conversion, string status, string seq, string name,string RequestID)
        {
            return Controller_EMRItemUOMConversion.SaveUOMConverstion(uom_cov_id, user_id, item_id, fromuom, touom, conversion, status, seq, name, RequestID);
        }

        [WebMethod]
        public string GetAllUOMCovDataJSON(string RequestID)
        {
            // Takes only RequestID, with no item or unit filter.
            return Controller_EMRItemUOMConversion.GetAllUOMCovDataJSON(RequestID);
        }


        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_EMRItemUOMConversion.do_single_search(search_text, RequestID);
        }


        /// <summary>
        /// Filters by both uom_id and item_id, forwarded in that order.
        /// </summary>
        [WebMethod]
        public string GetAllUOMCovDataJSONbyUOMID(string uom_id, string item_id, string RequestID)
        {
            return Controller_EMRItemUOMConversion.GetAllUOMCovDataJSONbyUOMID(uom_id, item_id, RequestID);
        }

        /// <summary>
        /// Keyed on uom_id alone, with no item_id or RequestID forwarded.
        /// </summary>
        [WebMethod]
        public string GetUOMCovByUOM(string uom_id)
        {
            return Controller_EMRItemUOMConversion.GetUOMCovByUOM(uom_id);
        }



    }
}
