/*
 * Read-only LINQ to SQL mapping of dbo.INV_AdjustmentItemView. It joins each adjustment line with
 * its header number, date and location, and with the item name, group and unit label. No primary
 * key is mapped, so edits go through INV_AdjustmentItem.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_AdjustmentItemView")]
    public partial class INV_AdjustmentItemView
    {
        [Column] public decimal? ActualQty { get; set; }
        /// <summary>
        /// AdjustQty and AdjustmentDate are non-nullable here but nullable on the tables, so a NULL
        /// in either makes loading the row throw.
        /// </summary>
        [Column] public decimal AdjustQty { get; set; }
        [Column] public DateTime AdjustmentDate { get; set; }
        [Column] public string AdjustmentID { get; set; }
        [Column] public string AdjustmentItemID { get; set; }
        [Column] public string AdjustmentNo { get; set; }
        [Column] public string ItemGroupName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? SystemQty { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
