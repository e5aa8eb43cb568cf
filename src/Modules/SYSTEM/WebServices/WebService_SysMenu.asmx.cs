/*
 * Exposes menu maintenance, user menus, role-to-menu assignment and menu search as ASMX methods
 * that client script can call through ScriptService. No method does work of its own. Each passes
 * its strings straight to the matching static method of Controller_SysMenu and returns what that
 * method returns. All validation, storage and result formatting therefore live in the controller.
 * Every method except GetUserRoleAllowedMiniERPMenu also passes the caller's RequestID.
 */
using BRARETRO.Modules.SYSTEM.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace BRARETRO.Modules.SYSTEM.WebServices
{
    /// <summary>
    /// Summary description for WebService_SysMenu
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_SysMenu : System.Web.Services.WebService
    {
        [WebMethod]
        public String QuickJumpPage(string Search, string RequestID)
        {
            return Controller_SysMenu.QuickJumpPage(Search, RequestID);
        }

        /// <summary>
        /// All thirteen values, flags and numbers included, arrive from the client as strings, and
        /// none is parsed here.
        /// </summary>
        [WebMethod]
        public String Save_Menu(string sysmenu_id, string menu_name, string sub_menu_name, string menu_logo, string is_header, string seq, string headerMenu_id, string descrption, string menu_code, string menu_header_code, string link_page, string link_detail_page, string RequestID)
        {
            // The arguments are positional and all strings, so their order must match
            // Controller_SysMenu.Save_Menu exactly. A swap still compiles and hands each value to
            // the wrong parameter.
            return Controller_SysMenu.Save_Menu(sysmenu_id, menu_name, sub_menu_name, menu_logo, is_header, seq, headerMenu_id, descrption, menu_code, menu_header_code, link_page, link_detail_page, RequestID);
        }

        [WebMethod]
        public String SaveUserMenu(string sysmenu_id, string menu_name, string seq, string RequestID)
        {
            return Controller_SysMenu.SaveUserMenu(sysmenu_id, menu_name, seq, RequestID);
        }

        /// <summary>
        /// This method takes the same parameters as SaveUserMenu. The two differ only in which
        /// controller method receives them.
        /// </summary>
        [WebMethod]
        public String changeUserMenu(string sysmenu_id, string menu_name, string seq, string RequestID)
        {
            return Controller_SysMenu.changeUserMenu(sysmenu_id, menu_name, seq, RequestID);
        }

        [WebMethod]
        public String Delete_Menu(string sysmenu_id, string RequestID)
        {
            return Controller_SysMenu.Delete_Menu(sysmenu_id, RequestID);
        }

        /// <summary>
        /// Returns the Sys_MenuView entity itself, which the framework serializes for the caller.
        /// </summary>
        [WebMethod]
        public Sys_MenuView GetMenu(string sysmenu_id, string RequestID)
        {
            return Controller_SysMenu.GetMenu(sysmenu_id, RequestID);
        }

        [WebMethod]
        public String GetAllIsHeaderMenuJSON(string RequestID)
        {
            return Controller_SysMenu.GetAllIsHeaderMenuJSON(RequestID);
        }

        [WebMethod]
        public String GetAllMenuDataJSON(string RequestID)
        {
            return Controller_SysMenu.GetAllMenuDataJSON(RequestID);
        }

        [WebMethod]
        public String do_single_search(string search_text, string RequestID)
        {
            return Controller_SysMenu.do_single_search(search_text, RequestID);
        }

        [WebMethod]
        public List<SYS_GetMenuRoleResult> GetUserRoleMenu(string roleid, string RequestID)
        {
            return Controller_SysMenu.GetUserRoleMenu(roleid, RequestID);
        }

        /// <summary>
        /// This is the only method here without a RequestID, and only roleid is forwarded.
        /// </summary>
        [WebMethod]
        public String GetUserRoleAllowedMiniERPMenu(string roleid)
        {
            return Controller_SysMenu.GetUserRoleAllowedMiniERPMenu(roleid);
        }

        /// <summary>
        /// type and data are opaque strings at this point and are interpreted only by the
        /// controller.
        /// </summary>
        [WebMethod]
        public String SetMenuRoles(string role_id, string menu_id, string type, string data, string RequestID)
        {
            return Controller_SysMenu.SetMenuRoles(role_id, menu_id, type, data, RequestID);
        }

        [WebMethod]
        public String GetCurrentActiveMenu(string link_page, string RequestID)
        {
            return Controller_SysMenu.GetCurrentActiveMenu(link_page, RequestID);
        }
    }
}
