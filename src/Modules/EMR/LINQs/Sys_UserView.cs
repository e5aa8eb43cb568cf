/*
 * Maps dbo.SysUserView with UserID marked as the key, which lets the DataContext track rows of
 * this view by UserID.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.SysUserView")]
    public partial class Sys_UserView
    {
        [Column(IsPrimaryKey = true)] public string UserID { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string RoleName { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
