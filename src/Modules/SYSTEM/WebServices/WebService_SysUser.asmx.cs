/*
 * Manages system users through a stateless ASP.NET web service that script can call. Each method
 * forwards its arguments, in order, to a static method on Controller_SysUser and returns the
 * result unchanged. Besides save, delete, fetch-one and search, there are several string-returning
 * listings: all users, a second user list, leave users, user data and departments. One of these
 * web methods calls a controller method under a different name.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysUser
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysUser : System.Web.Services.WebService
    {
        /// <summary>
        /// RequestID is the eleventh of eighteen parameters, not the last. Addition_ID, warehouse,
        /// mobile, is_login, device_type, address and NRC follow it. The call below keeps exactly
        /// this order, so the controller signature has to match it position by position. password
        /// and email are forwarded as received.
        /// </summary>
        [WebMethod]
        public String Save_User(string sysuser_id, string user_id,
              string sysuser_code, string sysuser_name, string dept_id, string station_id, string role_id,
              string password, string email, string remark,
              string RequestID,string Addition_ID,string warehouse,string mobile,string is_login,string device_type, string address, string NRC)
        {
            return Controller_SysUser.Save_User(sysuser_id, user_id, sysuser_code, sysuser_name,
                dept_id, station_id, role_id, password, email, remark, RequestID, Addition_ID, warehouse, mobile, is_login, device_type, address, NRC);
        }

        /// <summary>
        /// Forwards the target sysuser_id together with the acting user_id, and returns the
        /// controller's string.
        /// </summary>
        [WebMethod]
        public String Delete_User(string sysuser_id, string user_id, string RequestID)
        {
            return Controller_SysUser.Delete_User(sysuser_id, user_id, RequestID);
        }

        [WebMethod]
        public String GetAllUserJSON(string RequestID)
        {
            return Controller_SysUser.GetAllUserJSON(RequestID);
        }
        /// <summary>
        /// The web method's name differs from its target: clients call GetAllALNETRAUserJSON, and
        /// the method forwards to Controller_SysUser.GetAllSSBHOUserJSON.
        /// </summary>
        [WebMethod]
        public String GetAllALNETRAUserJSON(string RequestID)
        {
            return Controller_SysUser.GetAllSSBHOUserJSON(RequestID);
        }

        [WebMethod]
        public String GetAllLeaveUserJSON(string RequestID)
        {
            return Controller_SysUser.GetAllLeaveUserJSON(RequestID);
        }

        [WebMethod]
        public String GetAllUserDataJSON(string RequestID)
        {
            return Controller_SysUser.GetAllUserDataJSON(RequestID);
        }

        /// <summary>
        /// Returns the department listing from the user controller, so changes to the department
        /// list go through Controller_SysUser.
        /// </summary>
        [WebMethod]
        public String GetAllDepartmentJSON(string RequestID)
        {
            return Controller_SysUser.GetAllDepartmentJSON(RequestID);
        }


        /// <summary>
        /// Returns the SysUserView for sysuser_id from the controller, and the framework serializes
        /// it.
        /// </summary>
        [WebMethod]
        public SysUserView GetUser(string sysuser_id, string RequestID)
        {
            return Controller_SysUser.GetUser(sysuser_id, RequestID);
        }
        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_SysUser.do_single_search(search_text, RequestID);
        }
    }
}
