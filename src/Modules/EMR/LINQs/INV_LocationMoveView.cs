/*
 * Read-only LINQ to SQL mapping of dbo.INV_LocationMoveView, showing each move's source and target
 * locations by name instead of by key. No primary key is mapped, so the DataContext accepts no
 * changes through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_LocationMoveView")]
    public partial class INV_LocationMoveView
    {
        [Column] public string CreatedByCode { get; set; }
        [Column] public string FromLocationName { get; set; }
        [Column] public string LocationMoveID { get; set; }
        [Column] public DateTime? MoveDate { get; set; }
        [Column] public string MoveNo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string ToLocationName { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
