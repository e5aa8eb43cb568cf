/*
 * Read-only LINQ to SQL mapping of dbo.INV_StoreReceiptItemView, which adds Balance, item names
 * and numbers, a unit label and itemGroupType to the receipt item columns. Without a primary key
 * it can be queried but not submitted.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreReceiptItemView")]
    public partial class INV_StoreReceiptItemView
    {
        /// <summary>
        /// Balance exists only in this mapping, not in INV_StoreReceiptItem, so it can be read here
        /// but not saved through that entity.
        /// </summary>
        [Column] public decimal? Balance { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string ReceiptID { get; set; }
        [Column] public string ReceiptItemID { get; set; }
        [Column] public decimal? ReceiptQty { get; set; }
        [Column] public decimal? RefQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? TotalReceiptQty { get; set; }
        [Column] public string UomLabel { get; set; }
        /// <summary>
        /// Column has no Name, so the mapping uses the property name; renaming this lower-case
        /// property would change the column it reads.
        /// </summary>
        [Column] public string itemGroupType { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
