/*
 * Exposes notification records through ASMX web methods that script can call. Each method forwards
 * its arguments in order to the same-named static method of Controller_Notification and returns
 * the result unchanged. Nothing is kept on the instance, and the only processing here is passing
 * arguments through.
 */
using BRARETRO.Modules.Zalmefen.Controllers;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using BRARETRO.Modules.Zalmefen.LINQs;

namespace BRARETRO.Modules.Zalmefen.WebServices
{
    /// <summary>
    /// Summary description for WebService_Notification
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_Notification : System.Web.Services.WebService
    {
        [WebMethod]
        public string GetAllNotificationJSON(string RequestID)
        {
            return Controller_Notification.GetAllNotificationJSON(RequestID);
        }


        [WebMethod]
        public Zalmefen_NotificationView GetNotification(string notification_id, string RequestID)
        {
            return Controller_Notification.GetNotification(notification_id, RequestID);
        }




        /// <summary>
        /// Delete takes no user id; only notification_id and RequestID are sent on.
        /// </summary>
        [WebMethod]
        public string DeleteNotification(string notification_id, string RequestID)
        {
            return Controller_Notification.DeleteNotification(notification_id, RequestID);
        }




        /// <summary>
        /// is_delete and date arrive as strings rather than a bool and a date and are forwarded
        /// without conversion. The caller must send them in whatever text form the controller
        /// accepts. title and contents are adjacent strings, so their order matters.
        /// </summary>
        [WebMethod]
        public string SaveNotification(string notification_id, string user_name, string date, string title, string contents, string is_delete, string RequestID)
        {
            return Controller_Notification.SaveNotification(notification_id, user_name, date, title, contents, is_delete, RequestID);
        }

      

        [WebMethod]
        public string do_single_search(string search_text, string RequestID)
        {
            return Controller_Notification.do_single_search(search_text, RequestID);
        }
    }
}
