/*
 * Runs the menu service, where each item belongs to a header menu and roles are given rights one
 * menu at a time. The first test builds a header and an item under it, renames the item, reads and
 * lists it, resolves it from its page link, moves it, and deletes it twice. The second test grants
 * a new role view on the header and one item only. It then checks which menus that role's HTML
 * menu, role listing, quick jump and refused writes expose.
 */
using Xunit;
using static BRARETRO.Tests.SYSTEM.SystemTestData;

namespace BRARETRO.Tests.SYSTEM
{
    public class WebService_SysMenuTests
    {
        const string Svc = "/Modules/SYSTEM/WebServices/WebService_SysMenu.asmx";

        static string Save(string id, string name, string isHeader, string header, string code, string link)
        {
            // Every call here is sent as the admin, and menu_header_code is always the code
            // followed by "-h".
            return Api.Post(Svc, "Save_Menu", ("sysmenu_id", id), ("menu_name", name), ("sub_menu_name", "Setup"), ("menu_logo", "gear"), ("is_header", isHeader),
                ("seq", "1"), ("headerMenu_id", header), ("descrption", ""), ("menu_code", code), ("menu_header_code", code + "-h"), ("link_page", link),
                ("link_detail_page", ""), ("RequestID", Api.Admin));
        }

        [Fact]
        public void Menu_is_saved_found_and_deleted()
        {
            string code = Api.Unique("M");
            // A header has is_header "true", no parent and no link page.
            string header = Id(Save("", "Head " + code, "true", "", code, ""));
            // The item's parent is the header's id, its code adds "i", and its link page is the
            // code followed by ".aspx".
            string item = Id(Save("", "Item " + code, "false", header, code + "i", code + ".aspx"));
            // SaveUserMenu renames the item and changes its seq, replying "Success~<item id>".
            Assert.Equal("Success~" + item, Api.Post(Svc, "SaveUserMenu", ("sysmenu_id", item), ("menu_name", "Leaf " + code), ("seq", "2"), ("RequestID", Api.Admin)));

            var menu = Api.PostXml(Svc, "GetMenu", ("sysmenu_id", item), ("RequestID", Api.Admin));
            Assert.Equal("Leaf " + code, menu.Elements().First(e => e.Name.LocalName == "MenuName").Value);
            // MenuGroupName shows the name of the header the item sits under.
            Assert.Equal("Head " + code, menu.Elements().First(e => e.Name.LocalName == "MenuGroupName").Value);
            Assert.Contains("Head " + code, Api.Post(Svc, "GetAllIsHeaderMenuJSON", ("RequestID", Api.Admin)));
            Assert.Contains("Leaf " + code, Api.Post(Svc, "GetAllMenuDataJSON", ("RequestID", Api.Admin)));
            Assert.Equal("1~" + item, Api.Post(Svc, "do_single_search", ("search_text", "Leaf " + code), ("RequestID", Api.Admin)));
            // The JSON for the item's page gives GroupMenuCode as the header's menu code, which is
            // the code without the item's "i".
            Assert.Contains("\"GroupMenuCode\": \"" + code + "\"", Api.Post(Svc, "GetCurrentActiveMenu", ("link_page", code + ".aspx"), ("RequestID", Api.Admin)));
            Assert.Equal("Success~" + item, Api.Post(Svc, "changeUserMenu", ("sysmenu_id", item), ("menu_name", header), ("seq", "3"), ("RequestID", Api.Admin)));

            Assert.Equal("Success~", Api.Post(Svc, "Delete_Menu", ("sysmenu_id", item), ("RequestID", Api.Admin)));
            Assert.Equal("Error~We can't find", Api.Post(Svc, "Delete_Menu", ("sysmenu_id", item), ("RequestID", Api.Admin)));
        }

        [Fact]
        public void A_role_sees_only_the_menus_allowed_to_it()
        {
            string code = Api.Unique("M");
            string header = Id(Save("", "Head " + code, "true", "", code, ""));
            string item = Id(Save("", "Item " + code, "false", header, code + "i", code + ".aspx"));
            // The hidden item sits under the same header but is never granted a right.
            string hidden = Id(Save("", "Hidden " + code, "false", header, code + "x", code + "x.aspx"));
            string role = Role();
            // View is granted on the header and the visible item only, each through its own
            // SetMenuRoles call.
            foreach (string menu in new[] { header, item })
                Assert.Equal("Success~", Api.Post(Svc, "SetMenuRoles", ("role_id", role), ("menu_id", menu), ("type", "view"), ("data", "true"), ("RequestID", Api.Admin)));

            // The role's HTML menu links to the item's page and leaves out the hidden item's name.
            string html = Api.Post(Svc, "GetUserRoleAllowedMiniERPMenu", ("roleid", role));
            Assert.Contains("href= '" + code + ".aspx'", html);
            Assert.DoesNotContain("Hidden " + code, html);
            var roleMenus = Api.PostXml(Svc, "GetUserRoleMenu", ("roleid", role), ("RequestID", Api.Admin)).Elements();
            // The role listing has exactly two menus marked AllowView "true", the header and the
            // item.
            Assert.Equal(2, roleMenus.Count(m => m.Elements().Any(e => e.Name.LocalName == "AllowView" && e.Value == "true")));
            // The listing still includes menus the role cannot view, such as the hidden item.
            Assert.Contains(roleMenus, m => m.Elements().Any(e => e.Name.LocalName == "SysMenuID" && e.Value == hidden));
            string user = User(role);
            // The lower-case search "item <code>" finds the menu named "Item <code>" and replies
            // with its page.
            Assert.Equal("Success~" + code + ".aspx", Api.Post(Svc, "QuickJumpPage", ("Search", "item " + code), ("RequestID", user)));
            // A search for the hidden item replies "Success~" with no page.
            Assert.Equal("Success~", Api.Post(Svc, "QuickJumpPage", ("Search", "hidden " + code), ("RequestID", user)));

            // A view right alone does not let this role's user change rights, list all menu data
            // or delete a menu, and each refusal has its own message.
            Assert.Equal("Error : You don't have permission to update this record.", Api.Post(Svc, "SetMenuRoles", ("role_id", role), ("menu_id", hidden), ("type", "view"), ("data", "true"), ("RequestID", user)));
            Assert.Equal("Error : You don't have permission to view this record.", Api.Post(Svc, "GetAllMenuDataJSON", ("RequestID", user)));
            Assert.Equal("Error : You don't have permission to delete this record", Api.Post(Svc, "Delete_Menu", ("sysmenu_id", item), ("RequestID", user)));
        }
    }
}
