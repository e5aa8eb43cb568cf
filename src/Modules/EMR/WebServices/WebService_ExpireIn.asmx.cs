/*
 * Publishes expire-in operations as ASMX web methods, reachable over SOAP and, through the
 * ScriptService attribute, from browser script sending JSON. Each method makes one call to the
 * static method of the same name on Controller_ExpireIn and returns that result unchanged. The
 * arguments go on in their received order. The class keeps no state, so callers need no particular
 * call order. Every argument arrives as a string, and this layer neither parses nor checks any of
 * them.
 */
using BRARETRO.Modules.EMR.Controllers;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI.WebControls;

namespace BRARETRO.Modules.EMR.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_ExpireIn : System.Web.Services.WebService
    {
        [WebMethod]
        public List<BRARETRO.Modules.EMR.LINQs.INV_ExpireInView> GetAllExpireIn(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.GetAllExpireIn(RequestID);
        }

        [WebMethod]
        public BRARETRO.Modules.EMR.LINQs.INV_ExpireInView GetExpireIn(string expirein_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.GetExpireIn(expirein_id, RequestID);
        }
        [WebMethod]
        public string DeleteExpireIn(string expirein_id, string user_id, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.DeleteExpireIn(expirein_id, user_id, RequestID);
        }
        [WebMethod]
        public string SaveExpireIn(string expirein_id, string user_id, string expiredate, string qty, string Remark, string stockInItemID, string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.SaveExpireIn(expirein_id, user_id, expiredate, qty, Remark,stockInItemID, RequestID);
        }

        [WebMethod]
        public string GetAllExpireInJSONByStockIntem(string RequestID,string StockInItemID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.GetAllExpireInJSONByStockIntem(RequestID, StockInItemID);
        }

        [WebMethod]
        public string GetExpireWithThreemonthItem(string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.GetExpireWithThreemonthItem(RequestID);
        }

        [WebMethod]
        public string GetAhloneStoreBalance(string itemId , string RequestID)
        {
            return BRARETRO.Modules.EMR.Controllers.Controller_ExpireIn.GetAhloneStoreBalance(itemId,RequestID);
        }
    }
}
