/*
 * Exposes item-group master data as ASMX operations for SOAP clients and, through ScriptService,
 * for browser script. Each method forwards its string arguments unchanged to the matching static
 * method of Controller_MstItemGroup and returns that value. All data access and rules sit in the
 * controller, and this class stores nothing between calls.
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
    /// Summary description for WebService_MstItemGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstItemGroup : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_ItemGroupView> GetAllItemGroup(string RequestID)
        {
            return Controller_MstItemGroup.GetAllItemGroup(RequestID);
        }

        [WebMethod]
        public Mst_ItemGroupView GetItemGroup(string ItemGroup_id, string RequestID)
        {
            return Controller_MstItemGroup.GetItemGroup(ItemGroup_id,RequestID);
        }

        [WebMethod]
        public string DeleteItemGroup(string ItemGroup_id, string user_id, string RequestID)
        {
            return Controller_MstItemGroup.DeleteItemGroup(ItemGroup_id, user_id, RequestID);
        }

        /// <summary>
        /// seq is passed as a string and never parsed here. Because all seven arguments are
        /// strings, a change in the controller's parameter order still compiles and would silently
        /// misplace values.
        /// </summary>
        [WebMethod]
        public string SaveItemGroup(string ItemGroup_id, string user_id , string ItemGroup_code, string ItemGroup_name,string seq, string note,string RequestID)
        {
            return Controller_MstItemGroup.SaveItemGroup(ItemGroup_id, user_id, ItemGroup_code, ItemGroup_name, seq, note, RequestID);
        }


        /// <summary>
        /// Returns controller-produced text, which reaches a script caller as a JSON string to be
        /// parsed again.
        /// </summary>
        [WebMethod]
        public string GetAllItemGroupJSON(string RequestID)
        {
            return Controller_MstItemGroup.GetAllItemGroupJSON(RequestID);
        }

        /// <summary>
        /// The search text is forwarded as received, and how it matches is up to the controller.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstItemGroup.do_single_search(search_text, RequestID);
        }
    }
}
