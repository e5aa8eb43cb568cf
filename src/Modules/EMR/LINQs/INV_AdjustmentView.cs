/*
 * Read-only LINQ to SQL mapping of dbo.INV_AdjustmentView, with the location shown by name.
 * AdjustmentDate is non-nullable, so a NULL there makes loading throw.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_AdjustmentView")]
    public partial class INV_AdjustmentView
    {
        [Column] public DateTime AdjustmentDate { get; set; }
        [Column] public string AdjustmentID { get; set; }
        [Column] public string AdjustmentNo { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
