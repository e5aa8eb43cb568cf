/*
 * Maps each row of dbo.INV_Adjustment to an updatable LINQ to SQL entity keyed by AdjustmentID. It
 * is the header whose item rows sit in INV_AdjustmentItem under the same AdjustmentID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_Adjustment")]
    public partial class INV_Adjustment
    {
        /// <summary>
        /// Not database-generated, so assign it before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string AdjustmentID { get; set; }
        [Column] public DateTime? AdjustmentDate { get; set; }
        [Column] public string AdjustmentNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
