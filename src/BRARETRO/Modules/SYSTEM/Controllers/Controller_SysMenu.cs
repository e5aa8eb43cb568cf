/*
 * Handles menu records for a role-based navigation system through static methods that each open
 * their own LINQ to SQL data context. Save, delete and role-mapping methods return "Success~…" or
 * "Error~…" strings, and read methods return JSON, HTML or entity rows. Headers and child items
 * share one table: a header's HeaderMenuID points to itself, and a child's HeaderMenuID points to
 * its header. GetUserRoleAllowedMiniERPMenu builds the side-navigation HTML from the role's
 * visible items, and GetCurrentActiveMenu returns the MenuCode and MenuHearderCode values that
 * appear as element ids in that HTML.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRARETRO.Controllers;
using BRARETRO.Modules.SYSTEM.LINQS;
using System;
using System.Collections.Generic;
using System.Linq;




namespace BRARETRO.Modules.SYSTEM.Controllers
{
    public class Controller_SysMenu
    {
        /// <summary>
        /// Program code passed to the access checks for read and delete. SetMenuRoles checks
        /// "USER-ROLE" instead.
        /// </summary>
        static String AccessProgramCode = "SYSTEM";

        #region QuickSearch

        /// <summary>
        /// Returns the link page of the first visible, non-header menu item whose name contains the
        /// search text, ignoring case. A blank search returns at once, without touching the
        /// database.
        /// </summary>
        public static string QuickJumpPage(string Search,string RequestID)
        {
            try
            {
                if (Search.Trim() == "")
                {
                    return "Succes~";
                }
                // Both sides are lowercased, so "Sales" finds an item named "Daily SALES report".
                // A null Search throws at Trim and comes back as "Error~" plus the message.
                Search = Search.ToLower();
                LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
                // The user's role is looked up by user ID. If no user matches, a null role ID goes
                // to the stored procedure.
                string userrollid = db.SysUsers.Where(c => c.UserID == RequestID).Select(c => c.RoleID).FirstOrDefault();
                // The second OrderBy sets the final order by Seq. Because LINQ to Objects sorts
                // stably, items with equal Seq keep their HSeq order.
                List<SYS_GetMenuRoleResult> menu_role = db.SYS_GetMenuRole(userrollid).Where(c => c.AllowView == true).OrderBy(c => c.HSeq).OrderBy(c => c.Seq).ToList();
                // Re-sorting the matches by HSeq means a match under an earlier header wins.
                // Within one header, the earlier Seq wins.
                SYS_GetMenuRoleResult quickmenu = menu_role.Where(c => c.IsHeader == false && c.MenuName.ToLower().Contains(Search)).OrderBy(c => c.HSeq).FirstOrDefault();

                if (quickmenu != null)
                {
                    // The caller splits on "~". A match returns the page after the tilde, and no
                    // match returns nothing after it.
                    return "Success~" + quickmenu.linkPage;
                }
                return "Success~";


            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        #endregion


        #region Manipulating RECORDS

        /// <summary>
        /// Inserts a menu row when sysmenu_id is empty or null, and otherwise updates the existing
        /// row with that ID. Empty optional fields are stored as "", and a missing seq is stored as
        /// 0.
        /// </summary>
        public static string Save_Menu(string sysmenu_id, string menu_name, string sub_menu_name, string menu_logo, string is_header, string seq, string headerMenu_id, string descrption, string menu_code, string menu_header_code, string link_page, string link_detail_page, string RequestID)
        {
            try
            {
                LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
                Sys_Menu rec_sys_menu = new Sys_Menu();
                if (sysmenu_id == "" || sysmenu_id == null)
                {
                    // New rows get a GUID string as their ID and start active. The audit fields
                    // are set for inserts and updates alike below.
                    rec_sys_menu = new Sys_Menu
                    {
                        CreatedBy = RequestID,
                        CreatedOn = DateTime.Now,
                        Active = true,
                        SysMenuID = Guid.NewGuid().ToString(),
                        LastAction = Guid.NewGuid().ToString(),
                    };
                    db.Sys_Menus.InsertOnSubmit(rec_sys_menu);
                    // The new ID is copied back so that a header can point HeaderMenuID at its own
                    // ID further down.
                    sysmenu_id = rec_sys_menu.SysMenuID;
                }
                else
                {
                    rec_sys_menu = db.Sys_Menus.Where(c => c.SysMenuID == sysmenu_id).FirstOrDefault();
                    // An unknown ID raises an exception, which the catch turns into "Error~System
                    // cannot find the record".
                    if (rec_sys_menu== null)
                        throw new Exception("System cannot find the record");
                }

                rec_sys_menu.ModifiedBy = RequestID;
                rec_sys_menu.ModifiedOn = DateTime.Now;
                rec_sys_menu.LastAction = Guid.NewGuid().ToString();


                rec_sys_menu.MenuName = string.IsNullOrEmpty(menu_name) ? "" : menu_name;
                rec_sys_menu.SubMenuName = string.IsNullOrEmpty(sub_menu_name) ? "" : sub_menu_name;
                rec_sys_menu.MenuLogo = string.IsNullOrEmpty(menu_logo) ? "" : menu_logo;
                rec_sys_menu.MenuCode = string.IsNullOrEmpty(menu_code) ? "" : menu_code;
                rec_sys_menu.MenuHearderCode = string.IsNullOrEmpty(menu_header_code) ? "" : menu_header_code;
                rec_sys_menu.LinkPage = string.IsNullOrEmpty(link_page) ? "" : link_page;
                rec_sys_menu.LinkDetailPage = string.IsNullOrEmpty(link_detail_page) ? "" : link_detail_page;
                // A header points to itself. For example, saving header "A1" gives HeaderMenuID
                // "A1", and its children store "A1" as their header.
                if (is_header == "true")
                {
                    rec_sys_menu.HeaderMenuID = sysmenu_id;
                }
                else
                {
                    rec_sys_menu.HeaderMenuID = string.IsNullOrEmpty(headerMenu_id) ? "" : headerMenu_id;
                }
                // A non-numeric seq makes Convert.ToInt32 throw, and the catch reports it as
                // "Error~…" without saving anything.
                rec_sys_menu.Seq = string.IsNullOrEmpty(seq) ? 0 : Convert.ToInt32(seq);
                rec_sys_menu.Description = string.IsNullOrEmpty(descrption) ? ""  : descrption;
                // An empty is_header makes the row a header. HeaderMenuID still comes from
                // headerMenu_id in that case, because the self-reference above needs the literal
                // "true".
                if (string.IsNullOrEmpty(is_header))
                {
                    rec_sys_menu.IsHeader = Convert.ToBoolean("true");
                }
                else
                {
                    rec_sys_menu.IsHeader = is_header == "true" ? Convert.ToBoolean("true") : Convert.ToBoolean("false");
                }

                // Only an existing row shows up under Updates in the change set, so new inserts
                // write no update log. The log must be written before SubmitChanges, while the
                // modified members can still be read. Whatever the log call returns, the save goes
                // ahead.
                var updatelog = db.GetChangeSet().Updates.OfType<LINQS.Sys_Menu>().FirstOrDefault();
                if (updatelog != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Sys_Menus.GetModifiedMembers(updatelog).ToList(), sysmenu_id, RequestID))
                    {
                    }
                }


                db.SubmitChanges();
                return "Success~" + rec_sys_menu.SysMenuID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }


        /// <summary>
        /// Updates only the name and sequence of an existing menu row. If the ID matches no row,
        /// setting ModifiedBy throws, and the method returns "Error~" with that message.
        /// </summary>
        public static string SaveUserMenu(string sysmenu_id, string menu_name,string seq, string RequestID)
        {
            try
            {
                LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
                Sys_Menu rec_sys_menu = new Sys_Menu();
               
                    rec_sys_menu = db.Sys_Menus.Where(c => c.SysMenuID == sysmenu_id).FirstOrDefault();
               

                rec_sys_menu.ModifiedBy = RequestID;
                rec_sys_menu.ModifiedOn = DateTime.Now;
                rec_sys_menu.LastAction = Guid.NewGuid().ToString();


                rec_sys_menu.MenuName = string.IsNullOrEmpty(menu_name) ? "" : menu_name;
                rec_sys_menu.Seq = string.IsNullOrEmpty(seq) ? 0 : Convert.ToInt32(seq);
               
                // Reads the changed columns before submitting, so the log holds the before and
                // after values of the name and sequence.
                var updatelog = db.GetChangeSet().Updates.OfType<LINQS.Sys_Menu>().FirstOrDefault();
                if (updatelog != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Sys_Menus.GetModifiedMembers(updatelog).ToList(), sysmenu_id, RequestID))
                    {
                    }
                }


                db.SubmitChanges();
                return "Success~" + rec_sys_menu.SysMenuID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }
        
        /// <summary>
        /// Moves an existing menu item under another parent and sets its sequence. The value passed
        /// as menu_name is stored as the new HeaderMenuID.
        /// </summary>
        public static string changeUserMenu(string sysmenu_id, string menu_name, string seq, string RequestID)
        {
            try
            {
                LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
                Sys_Menu rec_sys_menu = new Sys_Menu();

                rec_sys_menu = db.Sys_Menus.Where(c => c.SysMenuID == sysmenu_id).FirstOrDefault();


                rec_sys_menu.ModifiedBy = RequestID;
                rec_sys_menu.ModifiedOn = DateTime.Now;
                rec_sys_menu.LastAction = Guid.NewGuid().ToString();



                // An empty value leaves the item with header ID "", so no header's child lookup
                // will match it.
                rec_sys_menu.HeaderMenuID = string.IsNullOrEmpty(menu_name) ? "" : menu_name;
                rec_sys_menu.Seq = string.IsNullOrEmpty(seq) ? 0 : Convert.ToInt32(seq);

                var updatelog = db.GetChangeSet().Updates.OfType<LINQS.Sys_Menu>().FirstOrDefault();
                if (updatelog != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Sys_Menus.GetModifiedMembers(updatelog).ToList(), sysmenu_id, RequestID))
                    {
                    }
                }


                db.SubmitChanges();
                return "Success~" + rec_sys_menu.SysMenuID;
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        #endregion

        /// <summary>
        /// Marks a menu row inactive instead of removing it, after a delete-permission check. A row
        /// that is already inactive counts as not found.
        /// </summary>
        public static string Delete_Menu(string sysmenu_id, string RequestID)
        {
            LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();

            try
            {

                if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "delete"))
                {
                    // This permission message uses the "Error :" prefix, not the tilde form that
                    // the other results use.
                    return "Error : You don't have permission to delete this record";
                }
                Sys_Menu rec_sys_menu = new Sys_Menu();
                // The Active filter means that deleting the same row twice returns "Error~We can't
                // find" the second time.
                rec_sys_menu = db.Sys_Menus.Where(c => c.SysMenuID == sysmenu_id && c.Active == true).FirstOrDefault();
                if (rec_sys_menu == null)
                {
                    return "Error~We can't find";
                }
                //Inactive instead of delete
                rec_sys_menu.Active = false;
                rec_sys_menu.ModifiedOn = DateTime.Now;
                rec_sys_menu.ModifiedBy = RequestID;
                rec_sys_menu.LastAction = Guid.NewGuid().ToString();/* this will help us to identify that the update is not concurrent */

                // With ContinueOnConflict, LINQ to SQL tries every pending update before it raises
                // a conflict exception. Any such exception comes back as "Error~" with the
                // message.
                db.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);

                var updatelog = db.GetChangeSet().Updates.OfType<LINQS.Sys_Menu>().FirstOrDefault();
                if (updatelog != null)
                {
                    if (!Controller_SystemLog.WirteUpdateLog(db.Sys_Menus.GetModifiedMembers(updatelog).ToList(), sysmenu_id, RequestID))
                    {
                    }
                }

                return "Success~";
            }
            catch (Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        /// <summary>
        /// Returns the active view row for the given menu ID, or null if none exists. It throws
        /// instead of returning an error string when read access is denied.
        /// </summary>
        public static Sys_MenuView GetMenu(string sysmenu_id, string RequestID)
        {

            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
            {
                throw new Exception("No Access.");
            }

            LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();

            // The context was created just above and has loaded nothing, so this change-set check
            // finds no pending updates.
            var updatelog = db.GetChangeSet().Updates.OfType<LINQS.Sys_Menu>().FirstOrDefault();
            if (updatelog != null)
            {
                if (!Controller_SystemLog.WirteUpdateLog(db.Sys_Menus.GetModifiedMembers(updatelog).ToList(), sysmenu_id, RequestID))
                {
                }
            }

            return db.Sys_MenuViews.Where(c => c.SysMenuID == sysmenu_id && c.Active == true).FirstOrDefault();


        }




        #region Menu Query for Other


        /// <summary>
        /// GetAllIsHeaderMenu used getting all the header of menues
        /// </summary>
        /// <param name="RequestID"></param>
        /// <returns></returns>
        public static string GetAllIsHeaderMenuJSON(string RequestID)
        {
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            // Projects only the columns copied into the JSON, so the other view columns are not
            // carried along.
            List<Sys_MenuView> dsSys_Menu = db.Sys_MenuViews.Where(c => c.Active == true && c.IsHeader == true).OrderBy(c => c.Seq).Select(c => new Sys_MenuView
            {
                SysMenuID = c.SysMenuID,
                MenuName = c.MenuName,
                MenuLogo = c.MenuLogo,
                IsHeader = c.IsHeader,
                Seq = c.Seq,
                Description = c.Description,
                HeaderMenuID = c.HeaderMenuID
            }).ToList();
            dynamic ja = new JArray();
            foreach (Sys_MenuView drSys_Menu in dsSys_Menu)
            {
                dynamic jo = new JObject();
                jo.SysMenuID = drSys_Menu.SysMenuID;
                jo.MenuName = drSys_Menu.MenuName;
                jo.MenuLogo = drSys_Menu.MenuLogo;
                jo.IsHeader = drSys_Menu.IsHeader;
                jo.HeaderMenuID = drSys_Menu.HeaderMenuID;
                jo.Seq = drSys_Menu.Seq;
                jo.Description = drSys_Menu.Description;
                ja.Add(jo);
            }
            return ja.ToString();
        }

        #endregion
        #region menu code issue without get max in data base
        /// <summary>
        /// Returns every active menu row as a JSON array. Rows are sorted by group sequence, with
        /// headers before items within a group, then by Seq. Each group name gets leading spaces
        /// from the group's position.
        /// </summary>
        public static string GetAllMenuDataJSON(string RequestID)
        {
            // When read access is denied, the method returns a plain error string, not JSON, so
            // the caller must check for it before parsing.
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                return "Error : You don't have permission to view this record.";

            LINQS.LINQ_SYSTEMDataContext db =
                new LINQS.LINQ_SYSTEMDataContext();

            var SysMenus = db.Sys_MenuViews
                .Where(c => c.Active == true)
                .OrderBy(c => c.MenuGroupSeq)
                .ThenByDescending(c => c.IsHeader) // Sort headers first
                .ThenBy(c => c.Seq)
                .ToList();

            dynamic ja = new JArray();

            // The highest Seq among active headers sets the padding width below. If there are no
            // headers, it stays 0.
            var mx = db.Sys_Menus.Where(c =>  c.Active == true &&c.IsHeader == true).OrderByDescending(c=>c.Seq).FirstOrDefault();
            int mxSeq = 0;
            if(mx != null)
            {
                mxSeq= mx.Seq;
            }

            foreach (var sm in SysMenus)
            {

                dynamic jo = new JObject();
                jo.SysMenuID = sm.SysMenuID;
                jo.MenuName = sm.MenuName;
                jo.SubMenuName = sm.SubMenuName;
                jo.MenuLogo = sm.MenuLogo;
                jo.IsHeader = sm.IsHeader;
                jo.HeaderMenuID = sm.HeaderMenuID;
                jo.Seq = sm.Seq;
                jo.Description = sm.Description;
                jo.MenuCode = sm.MenuCode;

                // Assuming sm.MenuGroupName already contains the desired text
                string space = "";

                // The space count is mxSeq + 1 − MenuGroupSeq. With a highest header Seq of 5,
                // group 2 gets 4 spaces and group 5 gets 1. A group sequence above mxSeq + 1 gets
                // none.
                for (int i = 1; i <= (mxSeq+1-sm.MenuGroupSeq); i++)
                {
                    space += " ";
                }

                jo.MenuGroupName = space + sm.MenuGroupName;
                jo.MenuGroupSeq = sm.MenuGroupSeq;
                jo.MenuHearderCode = sm.MenuHearderCode;
                jo.LinkPage = sm.LinkPage;
                jo.SubMenuName = sm.SubMenuName;
                
                ja.Add(jo);
            }

            return ja.ToString();
        }
        #endregion

        /// <summary>
        /// Single seach used for databinder mini erp software
        /// </summary>
        /// <param name="search_text"></param>
        /// <param name="RequestID"></param>
        /// <returns></returns>
        public static string do_single_search(string search_text, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("No Access.");

            LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
            // In LINQ to SQL, Contains becomes a SQL LIKE pattern match, so case sensitivity
            // follows the database collation.
            List<String> ds = db.Sys_Menus.Where(c => (c.MenuName.Contains(search_text) || c.MenuLogo.Contains(search_text) || c.Description.Contains(search_text)) && c.Active == true).Select(c => c.SysMenuID).ToList();
            if (ds.Count == 1)
            {
                return "1~" + ds[0];
            }
            else
            {
                // The "N0" format adds group separators by the current culture, for example 1,234
                // for 1234 matches.
                return string.Format("0~Found {0} record(s).", ds.Count.ToString("N0"));
            }
        }
        /// <summary>
        /// Get User Role Menu Data
        /// </summary>
        /// <param name="RequestID">login email</param>
        /// <returns></returns>
        public static List<SYS_GetMenuRoleResult> GetUserRoleMenu(string roleid, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error: You don't have permission to view this record.");

            LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
            var rc = db.SYS_GetMenuRole(roleid).OrderBy(c => c.HSeq).ToList();

            return rc;

        }

        /// <summary>
        /// Builds the side-navigation HTML from the role's visible items. Each header becomes a
        /// collapsible list item. Its children are grouped under sub-menu titles and inserted in
        /// place of the "[subMenus]" placeholder.
        /// </summary>
        public static string GetUserRoleAllowedMiniERPMenu(string roleid)
        {

            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            // Retrieve the list of sys_Menu items matching the specified roleID
            List<SYS_GetMenuRoleResult> rc = db.SYS_GetMenuRole(roleid)
                .Where(c => c.AllowView) // Filter sys_Menu items based on AllowView condition
                .OrderBy(c => c.HSeq)
                .OrderBy(c => c.Seq)
                .ToList();

            // Filter for headers
            List<SYS_GetMenuRoleResult> headers = rc.Where(c => c.IsHeader).OrderBy(c=>c.HSeq).ToList();

       
            string output = "";
            string menuHtml = "";

            // Iterate through each header to get sub-menu items
            foreach (SYS_GetMenuRoleResult header in headers)
            {
                menuHtml = "";

                // A header whose MenuCode starts with "---" turns into a divider and a plain
                // label. It gets no link and no children.
                if (header.MenuCode.IndexOf("---") == 0)
                {
                    menuHtml = "<li class='list-divider'></li>" +
                        "<li class='list-header' style='color:#203572;font-size:14px'>" + header.MenuName + "</li>";

                }
                else
                {
                    // HTML template for the header menu item
                    menuHtml =
                            "<li class='' id='" + header.MenuCode + "'>" +
                            "<a href = '#' >" +
                            "<span class='iconify' data-icon='" + header.MenuLogo + "' data-inline='false'></span>" +
                            "<span class='menu-title'> " + header.MenuName + "</span>" +
                            "<i class='arrow'></i>" +
                            "</a>" +
                            "<!--Submenu-->" +
                            "<ul class='collapse' id='" + header.MenuHearderCode + "'>" +
                            "[subMenus]" +
                            "</ul>" +
                            "</li>";

                    // Get sub-menu items under the current header and group by Submenu.SubMenuName
                    List<SYS_GetMenuRoleResult> submenuitems = rc.Where(c => c.HeaderMenuID == header.SysMenuID && !c.IsHeader).OrderBy(c => c.Seq).ToList()
;
                    // GroupBy keeps each key in the order it first appears in the Seq-sorted list,
                    // and keeps item order within each group. Each distinct SubMenuName therefore
                    // becomes one titled block.
                    IEnumerable<IGrouping<string, SYS_GetMenuRoleResult>> submenuitemsGrouped = submenuitems
                .GroupBy(menu => menu.SubMenuName)
                .Select(newGroup => newGroup);

                // HTML template for sub-menu items
                string subMenuHtml = "";

                    // Iterate through groups
                    foreach (IGrouping<string, SYS_GetMenuRoleResult> group in submenuitemsGrouped)
                    {
                        // Access group information
                        subMenuHtml +=  "<li class='sub-menu-title'>" + group.Key + " </li>";


                        subMenuHtml += "<ul class='sub-menu-child'>";


                        foreach (SYS_GetMenuRoleResult submenu in group)
                        {
                            // An item named "---Reports" gets a divider before it and shows as
                            // "Reports". Replace removes every "---" in the name, not just the
                            // leading one. This changes the in-memory result objects only.
                            if (submenu.MenuName.IndexOf("---") == 0)
                            {
                                // Equals block
                                subMenuHtml += "<li class='list-divider'></li>";
                                submenu.MenuName = submenu.MenuName.Replace("---", "");

                            }

                            // Create HTML template for the current header and its sub-menu
                            subMenuHtml =
                            subMenuHtml +
                              " <li id = '" + submenu.MenuCode + "' >" +
           "  <a href= '" + submenu.linkPage + "' >" +
           "<span data-translate= '' > " + submenu.MenuName + " </span>" +
           "</a>" +
           "</li>";




                        }
                        // Each group's list ends with a trailing divider before it closes.
                        subMenuHtml += "<li class='list-divider'></li></ul>";
                    }

                    // Replace placeholder in header template with generated sub-menu items
                    menuHtml = menuHtml.Replace("[subMenus]", subMenuHtml);
                }

                // Append generated header and sub-menu items to the final output
                output += menuHtml;
            }

            return output;

        }

        /// <summary>
        /// Creates or updates the mapping between a role and a menu after an update-permission
        /// check under "USER-ROLE". Only type "view" changes a flag.
        /// </summary>
        public static string SetMenuRoles(string role_id, string menu_id, string type, string data, string RequestID)
        {
            try
            {
                LINQ_SYSTEMDataContext db;

                if (!Controller_User_Access.CheckProgramAccess("USER-ROLE", RequestID, "update"))
                {
                    return "Error : You don't have permission to update this record.";

                }

                db = new LINQ_SYSTEMDataContext();
                // At most one mapping per role and menu pair is looked up. A missing pair is
                // inserted, so repeated calls update the same row.
                Sys_UserRole_Menu item = db.Sys_UserRole_Menus.Where(c => c.UserRoleID == role_id && c.SysMenuID == menu_id).FirstOrDefault();
                if (item == null)
                {
                    item = new Sys_UserRole_Menu()
                    {
                        UserRoleMenuID = Guid.NewGuid().ToString(),
                        UserRoleID = role_id,
                        SysMenuID = menu_id,
                    };
                    db.Sys_UserRole_Menus.InsertOnSubmit(item);
                }

                // Any type other than "view" still inserts a missing mapping, but leaves AllowView
                // unset.
                if (type == "view")
                {
                    // Only the exact string "true" grants view. Anything else, including "True" or
                    // null, revokes it.
                    if (data == "true")
                        item.AllowView = true;
                    else
                        item.AllowView = false;
                }

                db.SubmitChanges();
                return "Success~";
            }
            catch(Exception e)
            {
                return "Error~" + e.Message;
            }
        }

        #region left nav
        /// <summary>
        /// Get Current Active Menu
        /// All related Menu will open navigation , Active not 
        /// </summary>
        /// <param name="link_page"></param>
        /// <param name="RequestID"></param>
        /// <returns></returns>
        public static string GetCurrentActiveMenu(string link_page, string RequestID)
        {
            if (!Controller_User_Access.CheckProgramAccess(AccessProgramCode, RequestID, "read"))
                throw new Exception("Error : You don't have permission to view this page");

            LINQS.LINQ_SYSTEMDataContext db = new LINQS.LINQ_SYSTEMDataContext();
            // The input is lowercased but stored values are compared as they are, so a match
            // depends on how pages were stored and on the database collation.
            LINQS.Sys_Menu active_menu = db.Sys_Menus.Where(c => (c.LinkPage == link_page.ToLower() || c.LinkDetailPage == link_page.ToLower()) && c.Active == true).FirstOrDefault();

            LINQS.Sys_Menu data_menu = new LINQS.Sys_Menu();
            if (active_menu != null)
            {
                // For a header, HeaderMenuID is its own ID, so the header found here is the same
                // row.
                data_menu = db.Sys_Menus.Where(c => c.SysMenuID == active_menu.HeaderMenuID && c.Active == true).FirstOrDefault();
            }
            dynamic ja = new JArray();
            dynamic jo = new JObject();
            if (active_menu != null && data_menu!=null)
            {
                // MenuCode is the active item's li id, and MenuHearderCode is the header's
                // collapse ul id in the generated navigation HTML. The page can use them to mark
                // the item active and open its group.
                jo.MenuCode = active_menu.MenuCode;
                jo.MenuName = data_menu.MenuName;
                jo.MenuHearderCode = data_menu.MenuHearderCode;
                jo.GroupMenuCode = data_menu.MenuCode;
            }

            return jo.ToString();
        }
        #endregion

    }


}
