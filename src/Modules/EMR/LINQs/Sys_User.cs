/*
 * Maps dbo.SysUser to Sys_User (the names differ) with UserID as the key, so LINQ to SQL can track
 * and update rows.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.SysUser")]
    public partial class Sys_User
    {
        [Column(IsPrimaryKey = true)] public string UserID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string DepartmentID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
