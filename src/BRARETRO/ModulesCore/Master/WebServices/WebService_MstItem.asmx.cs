/*
 * Exposes item master data as ASMX operations callable over SOAP and, through ScriptService, from
 * browser script with JSON. Each method is a one-line pass-through to the same-named static method
 * of Controller_MstItem, handing on all arguments unchanged and returning the controller's result.
 * The class keeps no state.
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
    /// Summary description for WebService_MstItem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstItem : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_ItemView> GetAllItem(string RequestID)
        {
            return Controller_MstItem.GetAllItem(RequestID);
        }

        [WebMethod]
        public Mst_ItemView GetItem(string Item_id, string RequestID)
        {
            return Controller_MstItem.GetItem(Item_id,RequestID);
        }

        [WebMethod]
        public string DeleteItem(string Item_id, string user_id, string RequestID)
        {
            return Controller_MstItem.DeleteItem(Item_id, user_id, RequestID);
        }

        /// <summary>
        /// price and seq arrive as strings and are not converted here. Any number parsing, and its
        /// failure on malformed input, happens in the controller. All ten fields are strings, so
        /// the forwarding order must track the controller's parameter order exactly.
        /// </summary>
        [WebMethod]
        public string SaveItem(string Item_id, string user_id , 
                    string Item_name, 
                    string unit, string price,
                    string ItemGroup_id, 
                    string seq, string search_code, string note, string joint_key, 
                    string RequestID)
        {
            return Controller_MstItem.SaveItem(Item_id, user_id, 
                    Item_name, 
                    unit, price,
                    ItemGroup_id, 
                    seq, search_code, note, joint_key, 
                    RequestID);
        }


        /// <summary>
        /// The result is text the controller already serialized, so script callers must parse the
        /// string value they receive.
        /// </summary>
        [WebMethod]
        public string GetAllItemJSON(string RequestID)
        {
            return Controller_MstItem.GetAllItemJSON(RequestID);
        }

        /// <summary>
        /// search_text reaches the controller as sent, including when it is empty or null.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstItem.do_single_search(search_text, RequestID);
        }
    }
}
