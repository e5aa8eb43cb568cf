/*
 * Maps each row of dbo.INV_LocationMoveItem to an updatable LINQ to SQL entity keyed by
 * LocationMoveItemID. It is linked to its header by the LocationMoveID string, with no declared
 * association.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_LocationMoveItem")]
    public partial class INV_LocationMoveItem
    {
        [Column(IsPrimaryKey = true)] public string LocationMoveItemID { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string LocationMoveID { get; set; }
        /// <summary>
        /// MoveQuantity, DefaultUnitQty and TotalMoveQty are separate columns, and no member here
        /// computes one from the others, so the code that writes them must keep them consistent.
        /// </summary>
        [Column] public decimal? MoveQuantity { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? TotalMoveQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
