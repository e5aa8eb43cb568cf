/*
 * Maps role permission data for LINQ to SQL: roles in SysUserRole and programs in SysProgram.
 * Sys_UserRoleProgram rows pair a RoleID with a ProgramID and carry view, create, update and
 * delete flags. SysProgram links to its group through SystemGroupID. SysProgramView and
 * SysUserRoleView add display columns for reading. SYS_GetProgramRoleResult has no [Table]
 * attribute; it is the row shape filled by the data context's SYS_GetProgramRole wrapper.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysUserRole")]
    public partial class SysUserRole
    {
        [Column(IsPrimaryKey = true)] public string RoleID { get; set; }
        [Column] public string RoleCode { get; set; }
        [Column] public string RoleName { get; set; }
        [Column] public string RoleMenu { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Sys_UserRoleProgram")]
    public partial class Sys_UserRoleProgram
    {
        /// <summary>
        /// The four Allow flags are bool?, so a NULL flag reads as null. A test like AllowView ==
        /// true treats it as denied, while AllowView != false treats it as allowed.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string RoleProgramID { get; set; }
        [Column] public string RoleID { get; set; }
        [Column] public string ProgramID { get; set; }
        [Column] public bool? AllowView { get; set; }
        [Column] public bool? AllowCreate { get; set; }
        [Column] public bool? AllowUpdate { get; set; }
        [Column] public bool? AllowDelete { get; set; }
    }

    [Table(Name = "dbo.SysProgram")]
    public partial class SysProgram
    {
        [Column(IsPrimaryKey = true)] public string SysProgramID { get; set; }
        [Column] public string ProgramCode { get; set; }
        [Column] public string ProgramName { get; set; }
        [Column] public string SystemGroupID { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysProgramView")]
    public partial class SysProgramView
    {
        [Column] public string SysProgramID { get; set; }
        [Column] public string ProgramCode { get; set; }
        [Column] public string ProgramName { get; set; }
        [Column] public string SystemGroupID { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }

    [Table(Name = "dbo.SysUserRoleView")]
    public partial class SysUserRoleView
    {
        [Column] public string RoleID { get; set; }
        [Column] public string RoleCode { get; set; }
        [Column] public string RoleName { get; set; }
        [Column] public bool? Active { get; set; }
    }

    public partial class SYS_GetProgramRoleResult
    {
        /// <summary>
        /// Rows are matched to these properties by column name, so renaming a property or a
        /// procedure column breaks the match.
        /// </summary>
        [Column] public string SysProgramID { get; set; }
        [Column] public string ProgramCode { get; set; }
        [Column] public string ProgramName { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public bool? AllowView { get; set; }
        [Column] public bool? AllowCreate { get; set; }
        [Column] public bool? AllowUpdate { get; set; }
        [Column] public bool? AllowDelete { get; set; }
    }
}
