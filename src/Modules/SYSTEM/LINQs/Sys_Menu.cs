/*
 * Maps the menu data for LINQ to SQL. Sys_Menu entries are keyed on SysMenuID and carry a
 * HeaderMenuID, an IsHeader flag and a Seq. Sys_MenuView adds MenuGroupName and MenuGroupSeq but
 * lacks LinkDetailPage. Sys_UserRole_Menu rows grant a role view access to a menu entry.
 * SYS_GetMenuRoleResult is the unkeyed row shape returned by the data context's SYS_GetMenuRole
 * wrapper.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.Sys_Menu")]
    public partial class Sys_Menu
    {
        [Column(IsPrimaryKey = true)] public string SysMenuID { get; set; }
        [Column] public string MenuName { get; set; }
        [Column] public string SubMenuName { get; set; }
        [Column] public string MenuLogo { get; set; }
        [Column] public string MenuCode { get; set; }
        [Column] public string MenuHearderCode { get; set; }
        [Column] public string LinkPage { get; set; }
        [Column] public string LinkDetailPage { get; set; }
        [Column] public string HeaderMenuID { get; set; }
        /// <summary>
        /// Seq and IsHeader are non-nullable, so a NULL in either column makes reading the row
        /// throw. A new entry saved without setting them stores 0 and false.
        /// </summary>
        [Column] public int Seq { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool IsHeader { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Sys_MenuView")]
    public partial class Sys_MenuView
    {
        [Column] public string SysMenuID { get; set; }
        [Column] public string MenuName { get; set; }
        [Column] public string SubMenuName { get; set; }
        [Column] public string MenuLogo { get; set; }
        [Column] public string MenuCode { get; set; }
        [Column] public string MenuHearderCode { get; set; }
        [Column] public string LinkPage { get; set; }
        [Column] public string HeaderMenuID { get; set; }
        [Column] public int Seq { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool IsHeader { get; set; }
        [Column] public string MenuGroupName { get; set; }
        [Column] public int MenuGroupSeq { get; set; }
        [Column] public bool? Active { get; set; }
    }

    [Table(Name = "dbo.Sys_UserRole_Menu")]
    public partial class Sys_UserRole_Menu
    {
        [Column(IsPrimaryKey = true)] public string UserRoleMenuID { get; set; }
        /// <summary>
        /// The role column here is UserRoleID, not RoleID as in Sys_UserRoleProgram, so joins to
        /// SysUserRole must name it explicitly.
        /// </summary>
        [Column] public string UserRoleID { get; set; }
        [Column] public string SysMenuID { get; set; }
        [Column] public bool? AllowView { get; set; }
    }

    public partial class SYS_GetMenuRoleResult
    {
        [Column] public string SysMenuID { get; set; }
        [Column] public string MenuName { get; set; }
        [Column] public string SubMenuName { get; set; }
        [Column] public string MenuLogo { get; set; }
        [Column] public string MenuCode { get; set; }
        [Column] public string MenuHearderCode { get; set; }
        [Column] public string linkPage { get; set; }
        [Column] public string HeaderMenuID { get; set; }
        /// <summary>
        /// Seq, HSeq, IsHeader and AllowView are non-nullable here, although AllowView is bool? on
        /// Sys_UserRole_Menu. The procedure must return a non-null value for each, or reading the
        /// row throws.
        /// </summary>
        [Column] public int Seq { get; set; }
        [Column] public int HSeq { get; set; }
        [Column] public bool IsHeader { get; set; }
        [Column] public bool AllowView { get; set; }
    }
}
