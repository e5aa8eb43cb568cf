/*
 * Exposes warehouse records as ASMX web methods that script can call. Each method forwards its
 * inputs in order to the same-named static method of Controller_OrdWarehouse and returns that
 * result unchanged. No fields are kept, so calls are independent.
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
    /// Summary description for WebService_OrdWarehouse
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_OrdWarehouse : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllWarehouseJSON(string RequestID)
        {
            return Controller_OrdWarehouse.GetAllWarehouseJSON(RequestID);
        }


        [WebMethod]
        public ORD_WarehouseView GetWarehouse(string warehouse_id, string RequestID)
        {
            return Controller_OrdWarehouse.GetWarehouse(warehouse_id, RequestID);
        }




        /// <summary>
        /// Only warehouse_id and RequestID are passed on; no user id accompanies the delete.
        /// </summary>
        [WebMethod]
        public string DeleteWarehouse(string warehouse_id, string RequestID)
        {
            return Controller_OrdWarehouse.DeleteWarehouse(warehouse_id, RequestID);
        }



        /// <summary>
        /// A save carries just an id, a name and an address, all as raw strings. name and address
        /// are adjacent, so their order must be kept when calling.
        /// </summary>
        [WebMethod]
        public string SaveWarehouse(string warehouse_id, string name, string address, string RequestID)
        {
            return Controller_OrdWarehouse.SaveWarehouse(warehouse_id, name, address, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_OrdWarehouse.do_single_search(search_text, RequestID);
        }
    }
}
