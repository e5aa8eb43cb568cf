/*
 * Publishes item group master data as ASMX web methods that script can call through ScriptService.
 * Each method forwards its arguments unchanged and in order to the matching static method of
 * Controller_MstItemGroup and returns what it gives back. The class keeps no state of its own.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using BRARETRO.Modules.Zalmefen.LINQs;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;

namespace BRARETRO.Modules.Zalmefen.WebServices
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
        public string GetAllItemGroupJSON(string RequestID)
        {
            return Controller_MstItemGroup.GetAllItemGroupJSON(RequestID);
        }


        [WebMethod]
        public Mst_ItemGroupView GetItemGroup(string group_id, string RequestID)
        {
            return Controller_MstItemGroup.GetItemGroup(group_id, RequestID);
        }




        /// <summary>
        /// DeleteItemGroup takes only group_id and RequestID and no user id, so the caller's
        /// identity is not passed to the controller.
        /// </summary>
        [WebMethod]
        public string DeleteItemGroup(string group_id, string RequestID)
        {
            return Controller_MstItemGroup.DeleteItemGroup(group_id, RequestID);
        }




        /// <summary>
        /// group_code, group_name, group_seq and note are all strings forwarded by position, so the
        /// compiler cannot catch two adjacent arguments being swapped. group_seq is not parsed
        /// here.
        /// </summary>
        [WebMethod]
        public string SaveItemGroup(string group_id, string group_code, string group_name, string group_seq, string note, string RequestID)
        {
            return Controller_MstItemGroup.SaveItemGroup(group_id, group_code, group_name, group_seq, note, RequestID);
        }


        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstItemGroup.do_single_search(search_text, RequestID);
        }
    }
}
