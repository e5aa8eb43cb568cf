/*
 * Maps the SysUserPosition table and the SysUserPositionView view for LINQ to SQL. Positions are
 * saved through the table class, keyed on PositionID, which holds the audit columns. The view
 * repeats the name, code, description and Active flag without a key, for reading only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysUserPosition")]
    public partial class SysUserPosition
    {
        [Column(IsPrimaryKey = true)] public string PositionID { get; set; }
        [Column] public string PositionName { get; set; }
        [Column] public string PositionCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysUserPositionView")]
    public partial class SysUserPositionView
    {
        [Column] public string PositionID { get; set; }
        [Column] public string PositionName { get; set; }
        [Column] public string PositionCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
