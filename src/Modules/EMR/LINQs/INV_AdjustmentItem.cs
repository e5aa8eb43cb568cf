/*
 * Maps each row of dbo.INV_AdjustmentItem to an updatable LINQ to SQL entity keyed by
 * AdjustmentItemID and tied to its header only by the AdjustmentID string.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_AdjustmentItem")]
    public partial class INV_AdjustmentItem
    {
        [Column(IsPrimaryKey = true)] public string AdjustmentItemID { get; set; }
        /// <summary>
        /// ActualQty, AdjustQty and SystemQty are stored independently, and this class derives none
        /// of them from the others.
        /// </summary>
        [Column] public decimal? ActualQty { get; set; }
        [Column] public decimal? AdjustQty { get; set; }
        [Column] public string AdjustmentID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? SystemQty { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
