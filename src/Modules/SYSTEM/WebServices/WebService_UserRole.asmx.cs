/*
 * Maintains user roles and the programs each role can use through an ASP.NET web service that
 * script can call. The class holds no state. Each method forwards its arguments, in order, to the
 * static method of the same name on Controller_UserRole and returns that result. A role is saved
 * with SaveUserRole. Its program entries are then read with GetProgramUserRole and written with
 * SetProgramRoles, both keyed by the role's id.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Util;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_UserRole
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_UserRole : System.Web.Services.WebService
    {
        /// <summary>
        /// record_id identifies the role and user_id identifies the acting user. Both are forwarded
        /// together with role_name and role_code.
        /// </summary>
        [WebMethod]
        public String SaveUserRole(string record_id, string user_id, string role_name, string role_code, string RequestID)
        {
            return Controller_UserRole.SaveUserRole(record_id, user_id, role_name, role_code, RequestID);
        }

        /// <summary>
        /// The argument roleid is the same role key that SetProgramRoles receives as role_id. The
        /// result is a List of SYS_GetProgramRoleResult, which the framework serializes as an
        /// array.
        /// </summary>
        [WebMethod]
        public List<SYS_GetProgramRoleResult> GetProgramUserRole(string roleid, string RequestID)
        {
            return Controller_UserRole.GetProgramUserRole(roleid, RequestID);
        }

        /// <summary>
        /// Each call handles one role and program pair. type and data are opaque strings here: they
        /// are passed to the controller without being parsed, and the controller decides what they
        /// mean.
        /// </summary>
        [WebMethod]
        public string SetProgramRoles(string role_id, string program_id, string type, string data, string RequestID)//Save Role Detail Data
        {
            return Controller_UserRole.SetProgramRoles(role_id, program_id, type, data, RequestID);
        }

        [WebMethod]
        public String GetAllUserRole(string RequestID)
        {
            return Controller_UserRole.GetAllUserRole(RequestID);
        }

        /// <summary>
        /// Takes only RequestID. Like GetAllUserRole, it returns a string, but from a separate
        /// controller method.
        /// </summary>
        [WebMethod]
        public String GetApprovalUserRole(string RequestID)
        {
            return Controller_UserRole.GetApprovalUserRole(RequestID);
        }

        [WebMethod]
        public SysUserRoleView GetUserRole(string record_id, string RequestID)
        {
            return Controller_UserRole.GetUserRole(record_id, RequestID);
        }

        /// <summary>
        /// record_id and user_id are forwarded in that order, and the controller's string is
        /// returned.
        /// </summary>
        [WebMethod]
        public string DeleteUserRole(string record_id,string user_id, string RequestID)
        {
            return Controller_UserRole.DeleteUserRole(record_id, user_id,RequestID);
        }

        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_UserRole.do_single_search(search_text, RequestID);
        }
    }
}
