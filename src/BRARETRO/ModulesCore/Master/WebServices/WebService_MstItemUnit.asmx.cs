/*
 * Exposes item-unit master data as ASMX operations for SOAP clients and, through ScriptService,
 * for browser script. Each method hands its string arguments unchanged to the same-named static
 * method of Controller_MstItemUnit and returns the result. Unlike the other lookups, the JSON
 * listing here also takes an item_id. The class keeps no state.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text.Json;

using Newtonsoft.Json;

using RestSharp;

using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

using BRARETRO.Modules.Master.LINQS;
using BRARETRO.Modules.Master.Controllers;

namespace BRARETRO.Modules.Master.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstItemUnit
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstItemUnit : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_ItemUnitView> GetAllItemUnit(string RequestID)
        {
            return Controller_MstItemUnit.GetAllItemUnit(RequestID);
        }

        [WebMethod]
        public Mst_ItemUnitView GetItemUnit(string unit_id, string RequestID)
        {
            return Controller_MstItemUnit.GetItemUnit(unit_id,RequestID);
        }

        [WebMethod]
        public string DeleteItemUnit(string unit_id, string user_id, string RequestID)
        {
            return Controller_MstItemUnit.DeleteItemUnit(unit_id, user_id, RequestID);
        }

        /// <summary>
        /// unit_qty, unit_price and is_default_unit come in as strings and are passed on
        /// unconverted. How they are parsed, and what values count as a default flag, is decided in
        /// the controller. The forwarding order must match the controller's signature.
        /// </summary>
        [WebMethod]
        public string SaveItemUnit(string unit_id, string user_id, 
                    string item_id, string unit_code,
                    string unit_des, string unit_qty,
                    string unit_price, string is_default_unit,
                    string remark, string RequestID)
        {
            return Controller_MstItemUnit.SaveItemUnit(unit_id, user_id, 
                            item_id, unit_code,
                    unit_des, unit_qty,unit_price, 
                    is_default_unit, remark,
                    RequestID);
        }


        /// <summary>
        /// RequestID comes before item_id here, while most methods in this class put the identifier
        /// first. Callers must keep this order.
        /// </summary>
        [WebMethod]
        public string GetAllItemUnitJSON(string RequestID,string item_id)
        {
            return Controller_MstItemUnit.GetAllItemUnitJSON(RequestID,item_id);
        }

        /// <summary>
        /// Forwards the search text unchanged. The JSON listing above is the only call in this
        /// class that takes an item_id.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstItemUnit.do_single_search(search_text, RequestID);
        }
    }
}
