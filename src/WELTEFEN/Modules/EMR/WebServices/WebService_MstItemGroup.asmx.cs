/*
 * Provides item group master data as ASMX web methods that SOAP clients and, through
 * ScriptService, browser script can call. Controller_MstItemGroup is resolved from the DALDEDOR
 * controllers namespace, while the Mst_ItemGroupView types come from the EMR LINQ namespace. Each
 * method is a stateless pass-through: string arguments, RequestID included, go unchanged to the
 * same-named static controller method, and its result comes back as is. Typed get, save and delete
 * calls sit beside several methods that return prebuilt JSON strings.
 */
using BRARETRO.Modules.DALDEDOR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_MstItemGroup
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_MstItemGroup : System.Web.Services.WebService
    {

        [WebMethod]
        public List<Mst_ItemGroupView> GetAllItemGroup(string RequestID)
        {
            List<Mst_ItemGroupView> All_ItemGroupView = Controller_MstItemGroup.GetAllItemGroup( RequestID);
            return All_ItemGroupView;
        }
        [WebMethod]
        public Mst_ItemGroupView GetItemGroup(string itemgp_id, string RequestID)
        {
            Mst_ItemGroupView Get_ItemGroupView = Controller_MstItemGroup.GetItemGroup(itemgp_id,RequestID);
            return Get_ItemGroupView;
        }
        /// <summary>
        /// Passes user_id between itemgp_id and RequestID, matching the declared order.
        /// </summary>
        [WebMethod]
        public string DeleteItemGroup(string itemgp_id, string user_id,string RequestID)
        {
            return Controller_MstItemGroup.DeleteItemGroup(itemgp_id,user_id, RequestID);
        }
        /// <summary>
        /// parent_id, is_parent, seq, stock_type and itemgroup_type all arrive as strings and are
        /// forwarded in declared order, so any hierarchy or sequence rules are enforced only by the
        /// controller.
        /// </summary>
        [WebMethod]
        public string SaveItemGroup(string itemgp_id, string itemgp_name,  string remark,  string parent_id, string is_parent, string seq, string stock_type , string itemgroup_type, string user_id, string RequestID)
        {
            string save_result = Controller_MstItemGroup.SaveItemGroup(itemgp_id, itemgp_name, remark,parent_id, is_parent , seq, stock_type , itemgroup_type, user_id, RequestID);
            return save_result;
        }

        [WebMethod]
        public string GetAllItemGroupDataJSON(string RequestID)
        {
            var return_str = Controller_MstItemGroup.GetAllItemGroupDataJSON(RequestID);
            return return_str;
        }

        /// <summary>
        /// The date and period filters are plain strings forwarded in the order from_date, to_date,
        /// search_date, search_period, search_all; the operator service takes search_period before
        /// search_date, so the two signatures do not match position for position.
        /// </summary>
        [WebMethod]
        public string GetAllItemGroupJSON(string RequestID, string from_date, string to_date, string search_date, string search_period, string search_all)
        {
            var return_str = Controller_MstItemGroup.GetAllItemGroupJSON(RequestID,  from_date,  to_date,  search_date,  search_period,  search_all);
            return return_str;
        }

        /// <summary>
        /// Takes a searchText filter, unlike GetAllItemGroupDataJSON above, which takes only
        /// RequestID.
        /// </summary>
        [WebMethod]
        public string GetAllGroupDataJSON(string RequestID,string searchText)
        {
            var return_str = Controller_MstItemGroup.GetAllGroupDataJSON(RequestID,searchText);
            return return_str;
        }
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            var return_str = Controller_MstItemGroup.do_single_search(search_text, RequestID);
            return return_str;
        }
    }
}
