/*
 * Exposes position lookup, save, delete, listing and search as script-callable ASMX methods. Each
 * method forwards its strings and RequestID unchanged to the matching static method of
 * Controller_SysPosition.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysPosition
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysPosition : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the SysUserPositionView entity, which the framework serializes for the caller.
        /// </summary>
        [WebMethod]
        public SysUserPositionView GetPosition(string position_id, string RequestID)
        {
            return Controller_SysPosition.GetPosition(position_id, RequestID);
        }

        /// <summary>
        /// user_id travels to the controller together with position_id, and this method checks
        /// neither.
        /// </summary>
        [WebMethod]
        public String DeletePosition(string position_id, string user_id, string RequestID)
        {
            return Controller_SysPosition.DeletePosition(position_id, user_id, RequestID);
        }

        /// <summary>
        /// Takes six strings in the controller's order. Because every parameter is a string, a
        /// reordering would still compile silently.
        /// </summary>
        [WebMethod]
        public String SavePosition(string position_id, string user_id, string position_name, string position_code, string description, string RequestID)
        {
            return Controller_SysPosition.SavePosition(position_id, user_id, position_name, position_code, description, RequestID);
        }

        [WebMethod]
        public String GetAllPositionJSON(string RequestID)
        {
            return Controller_SysPosition.GetAllPositionJSON(RequestID);
        }

        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_SysPosition.do_single_search(search_text, RequestID);
        }
    }
}
