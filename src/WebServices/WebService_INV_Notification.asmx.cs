using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;


namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_INV_Notification
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // To allow this Web Service to be called from script, using ASP.NET AJAX, uncomment the following line. 
    [System.Web.Script.Services.ScriptService]
    public class WebService_INV_Notification : System.Web.Services.WebService
    {
        [WebMethod]
        public String ShowNotification(String RequestID)
        {
            return Controller_INV_Notification.ShowNotification(RequestID);
        }
    }
}
