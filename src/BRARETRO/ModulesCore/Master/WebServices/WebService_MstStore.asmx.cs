/*
 * Exposes store master data as ASMX operations callable over SOAP and, through ScriptService, from
 * browser script. Each method passes its arguments unchanged to the static method of
 * Controller_MstStore with the same name and returns its result. Persistence and searching
 * therefore live in the controller, and this class has no fields.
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
    /// Summary description for WebService_MstStore
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]

    public class WebService_MstStore : System.Web.Services.WebService
    {
        [WebMethod]
        public List<Mst_StoreView> GetAllStore(string RequestID)
        {
            return Controller_MstStore.GetAllStore(RequestID);
        }

        [WebMethod]
        public Mst_StoreView GetStore(string Store_id, string RequestID)
        {
            return Controller_MstStore.GetStore(Store_id,RequestID);
        }

        [WebMethod]
        public string DeleteStore(string Store_id, string user_id, string RequestID)
        {
            return Controller_MstStore.DeleteStore(Store_id, user_id, RequestID);
        }

        /// <summary>
        /// place_row and place_column are strings and are not parsed here. Any numeric checks
        /// happen downstream. Because every parameter is a string, the forwarding call relies on
        /// its position order matching the controller exactly.
        /// </summary>
        [WebMethod]
        public string SaveStore(string Store_id, string user_id, 
                string Store_code, 
                string Store_name, 
                string place_row, string place_column, 
                string description, 
                string RequestID)
        {
            return Controller_MstStore.SaveStore(Store_id, user_id, 
                    Store_code, 
                    Store_name, 
                    place_row, place_column, 
                    description, 
                    RequestID);
        }

        /// <summary>
        /// The returned string is already serialized by the controller, so a script caller must
        /// parse it after reading the response.
        /// </summary>
        [WebMethod]
        public string GetAllStoreJSON(string RequestID)
        {
            return Controller_MstStore.GetAllStoreJSON(RequestID);
        }

        /// <summary>
        /// search_text is handed on as received, empty or null included.
        /// </summary>
        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_MstStore.do_single_search(search_text, RequestID);
        }
    }
}
