/*
 * Maps user data for LINQ to SQL. SysUser is keyed on UserID and holds login fields, department,
 * station and role ids, access flags, login state and audit columns. SysUserView and
 * SysUserDepartmentView are unkeyed views read for display. SysUpdateLog, keyed on LogID, holds
 * change records with audit fields. Each property binds to the column of the same name, and only
 * the keyed types can be saved through a DataContext.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysUser")]
    public partial class SysUser
    {
        [Column(IsPrimaryKey = true)] public string UserID { get; set; }
        [Column] public string UserCode { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string Password { get; set; }
        [Column] public string DepartmentID { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string RoleID { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Note { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string NRC { get; set; }
        [Column] public DateTime? LastLogin { get; set; }
        [Column] public bool? EnableTouch { get; set; }
        [Column] public string LandingPage { get; set; }
        [Column] public bool? AllowBlackList { get; set; }
        [Column] public bool? AllowArrival { get; set; }
        [Column] public bool? AllowDeparture { get; set; }
        [Column] public bool? AllowInterpol { get; set; }
        [Column] public bool? AllowCenter { get; set; }
        /// <summary>
        /// IsLogIn and LastLogin are ordinary columns. They change only when code sets them and
        /// calls SubmitChanges.
        /// </summary>
        [Column] public bool? IsLogIn { get; set; }
        [Column] public string DeviceType { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysUserView")]
    public partial class SysUserView
    {
        /// <summary>
        /// The view has no Password, LastLogin, Allow flags, login state or audit columns. It adds
        /// DepartmentName, StationName and RoleName beside their ids, and being unkeyed it serves
        /// lookups, not saving.
        /// </summary>
        [Column] public string UserID { get; set; }
        [Column] public string UserCode { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string DepartmentID { get; set; }
        [Column] public string DepartmentName { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string RoleID { get; set; }
        [Column] public string RoleName { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string Note { get; set; }
        [Column] public string Address { get; set; }
        [Column] public string NRC { get; set; }
        [Column] public bool? Active { get; set; }
    }

    [Table(Name = "dbo.SysUserDepartmentView")]
    public partial class SysUserDepartmentView
    {
        [Column] public string DepartmentID { get; set; }
        [Column] public string DepartmentCode { get; set; }
        [Column] public string DepartmentName { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }

    [Table(Name = "dbo.SysUpdateLog")]
    public partial class SysUpdateLog
    {
        /// <summary>
        /// Each log row holds one ColumnName with OldValue and NewValue as text under a TableName
        /// and RecordID. Values of other types must be converted to string before logging.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string LogID { get; set; }
        [Column] public string RecordID { get; set; }
        [Column] public string TableName { get; set; }
        [Column] public string ColumnName { get; set; }
        [Column] public string OldValue { get; set; }
        [Column] public string NewValue { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
