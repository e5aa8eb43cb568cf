/*
 * Maps sale invoice lines and their view for LINQ to SQL. Each line belongs to an ORD_SaleInvoice
 * through InvoiceID and names an item through ItemID, and the view adds ItemName.
 * ORD_SaleInvoiceItem carries the key for writes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_SaleInvoiceItem")]
    public partial class ORD_SaleInvoiceItem
    {
        [Column(IsPrimaryKey = true)] public string InvoiceItemID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public string ItemID { get; set; }
        /// <summary>
        /// Unit is a non-nullable decimal here, unlike the nullable int Unit on Mst_Item, so
        /// copying from an item needs a value chosen for null, as in Unit ?? 0.
        /// </summary>
        [Column] public decimal Unit { get; set; }
        [Column] public decimal Price { get; set; }
        [Column] public decimal Qty { get; set; }
        [Column] public decimal QtyFoc { get; set; }
        [Column] public decimal Cost { get; set; }
        /// <summary>
        /// ServiceAmount is nullable, and a SQL SUM over it skips NULLs, so lines of 5, NULL and 3
        /// total 8.
        /// </summary>
        [Column] public decimal? ServiceAmount { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_SaleInvoiceItemView")]
    public partial class ORD_SaleInvoiceItemView
    {
        [Column] public string InvoiceItemID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public decimal Unit { get; set; }
        [Column] public decimal Price { get; set; }
        [Column] public decimal Qty { get; set; }
        [Column] public decimal QtyFoc { get; set; }
        [Column] public decimal Cost { get; set; }
        [Column] public decimal? ServiceAmount { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
