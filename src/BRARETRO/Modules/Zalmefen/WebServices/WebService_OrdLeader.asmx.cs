/*
 * Exposes leader records through ASMX web methods that script can call. Each method passes its
 * arguments in order to the same-named static method of Controller_OrdLeader and returns the value
 * unchanged. The class holds no state.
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
    /// Summary description for WebService_OrdLeader
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_OrdLeader : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllLeaderJSON( string RequestID)
        {
            return Controller_OrdLeader.GetAllLeaderJSON(RequestID);
        }


        [WebMethod]
        public ORD_LeaderView GetLeader(string leader_id, string RequestID)
        {
            return Controller_OrdLeader.GetLeader(leader_id, RequestID);
        }




        /// <summary>
        /// The delete is named DeleteOrder but takes a leader_id, which it forwards to
        /// Controller_OrdLeader.DeleteOrder. It is separate from WebService_Order.DeleteOrder,
        /// which takes an order id and a user id.
        /// </summary>
        [WebMethod]
        public string DeleteOrder(string leader_id, string RequestID)
        {
            return Controller_OrdLeader.DeleteOrder(leader_id, RequestID);
        }

        /// <summary>
        /// name and engname are adjacent strings passed by position, so swapping them compiles and
        /// stores each in the wrong field.
        /// </summary>
        [WebMethod]
        public string SaveLeader(string leader_id, string name, string engname, string desc, string note, string RequestID)
        {
            return Controller_OrdLeader.SaveLeader(leader_id, name, engname, desc, note, RequestID);
        }

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_OrdLeader.do_single_search(search_text, RequestID);
        }
    }
}
