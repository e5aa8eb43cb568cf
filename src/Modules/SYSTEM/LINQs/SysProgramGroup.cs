/*
 * Maps the SysProgramGroup table and the SysProgramGroupView view for LINQ to SQL. Groups are
 * keyed on SystemGroupID, the same column name SysProgram uses to point at its group. The table
 * class carries the audit columns and is the one that can be saved. The unkeyed view is for
 * reading.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.SYSTEM.LINQS
{
    [Table(Name = "dbo.SysProgramGroup")]
    public partial class SysProgramGroup
    {
        [Column(IsPrimaryKey = true)] public string SystemGroupID { get; set; }
        [Column] public string GroupCode { get; set; }
        [Column] public string GroupName { get; set; }
        /// <summary>
        /// GroupSeq is int?, so a group without a sequence reads as null. When a query orders by
        /// it, SQL Server puts those NULL rows first in ascending order.
        /// </summary>
        [Column] public int? GroupSeq { get; set; }
        [Column] public bool? AllowUse { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.SysProgramGroupView")]
    public partial class SysProgramGroupView
    {
        [Column] public string SystemGroupID { get; set; }
        [Column] public string GroupCode { get; set; }
        [Column] public string GroupName { get; set; }
        [Column] public int? GroupSeq { get; set; }
        [Column] public bool? AllowUse { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
