/*
 * Exposes an item's units of measure through script-callable web methods backed by static methods
 * of ControllerINV_MRItem. String arguments pass through unchanged and nothing is cached or
 * checked here. Lookups return view objects or lists that the framework serializes; save, delete,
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
    /// Summary description for WebService_EMRItemUOM
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRItemUOM : System.Web.Services.WebService
    {
        [WebMethod]
        public List<EMR_ItemUOMView> GetAllUOM(string item_id)
        {
            // The list built here is replaced by the controller's result, so only item_id
            // influences what is returned.
            List<EMR_ItemUOMView> returnList = new List<EMR_ItemUOMView>();
            returnList = ControllerINV_MRItem.GetAllUOM(item_id);
            return returnList;
        }
        [WebMethod]
        public List<EMR_ItemUOMView> GetAllUOMWithoutFromUOM(string item_id, string fromuom_id)
        {
            // Forwards fromuom_id alongside item_id, in that order, and returns the controller's
            // list as is.
            List<EMR_ItemUOMView> returnList = new List<EMR_ItemUOMView>();
            returnList = ControllerINV_MRItem.GetAllUOMWithoutFromUOM(item_id, fromuom_id);
            return returnList;
        }
        [WebMethod]
        public EMR_ItemUOMView GetUOM(string uom_id, string RequestID)
        {
            // The placeholder view is overwritten, so a missing uom_id yields whatever the
            // controller returns.
            BRARETRO.Modules.EMR.LINQs.EMR_ItemUOMView returnRec = new BRARETRO.Modules.EMR.LINQs.EMR_ItemUOMView();
            returnRec = ControllerINV_MRItem.GetUOM(uom_id, RequestID);
            return returnRec;
        }

        [WebMethod]
        public string DeleteUOM(string uom_id, string user_id, string RequestID)
        {
            return ControllerINV_MRItem.DeleteUOM(uom_id, user_id, RequestID);
        }

        /// <summary>
        /// status and seq arrive as strings and are forwarded in the same positions as the other
        /// string fields. A reordering would compile silently.
        /// </summary>
        [WebMethod]
        public string SaveUOM(string uom_id, string user_id, string uom_label, string status, string seq, string item_id, string RequestID)
        {
            return ControllerINV_MRItem.SaveUOM(uom_id, user_id, uom_label, status, seq, item_id, RequestID);
        }

        /// <summary>
        /// Keyed on item_id alone, with no RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllUOMDataJSON(string item_id)
        {
            return ControllerINV_MRItem.GetAllUOMDataJSON(item_id);
        }




        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return ControllerINV_MRItem.do_single_search(search_text, RequestID);
        }
    }
}
