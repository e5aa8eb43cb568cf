/*
 * Read-only LINQ to SQL mapping of dbo.INV_LocationMoveItemView, adding the item name and number,
 * generic name and unit label to each move line. With no primary key mapped, edits go through
 * INV_LocationMoveItem.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_LocationMoveItemView")]
    public partial class INV_LocationMoveItemView
    {
        [Column] public string CreatedByCode { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string LocationMoveID { get; set; }
        /// <summary>
        /// Carries the INV_LocationMoveItem key, so a row chosen here can be reloaded for editing.
        /// </summary>
        [Column] public string LocationMoveItemID { get; set; }
        [Column] public decimal? MoveQuantity { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? TotalMoveQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
