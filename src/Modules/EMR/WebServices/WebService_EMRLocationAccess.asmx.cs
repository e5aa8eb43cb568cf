/*
 * Forwards a RequestID to Controller_EMRLocationAccess.Searching_User_LocationAccess and returns
 * that string unchanged; nothing is stored or checked here.
 */
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMRLocationAccess
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMRLocationAccess : System.Web.Services.WebService
    {

        /// <summary>
        /// RequestID is the only value passed, so no other argument reaches the controller.
        /// </summary>
        [WebMethod]
        public string Searching_User_LocationAccess(string RequestID)
        {
            return Controller_EMRLocationAccess.Searching_User_LocationAccess(RequestID);
        }
    }
}
