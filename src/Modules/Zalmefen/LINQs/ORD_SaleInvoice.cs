/*
 * Maps sale invoices and their view for LINQ to SQL. An invoice refers to a sale through WaySaleID
 * and to a customer through CustomerID, and its lines sit in ORD_SaleInvoiceItem under the same
 * InvoiceID. None of these links is a mapped association. ORD_SaleInvoice takes writes, while
 * ORD_SaleInvoiceView adds customer and township names for reads.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Zalmefen.LINQs
{
    [Table(Name = "dbo.ORD_SaleInvoice")]
    public partial class ORD_SaleInvoice
    {
        [Column(IsPrimaryKey = true)] public string InvoiceID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string WaySaleID { get; set; }
        [Column] public string CustomerID { get; set; }
        /// <summary>
        /// InvoiceDate is a plain DateTime, so it must be set before insert, or DateTime.MinValue
        /// is sent.
        /// </summary>
        [Column] public DateTime InvoiceDate { get; set; }
        [Column] public DateTime? PrintDate { get; set; }
        /// <summary>
        /// PrintCount is nullable, and C# lifted addition keeps null: with PrintCount null,
        /// PrintCount + 1 is still null, while (PrintCount ?? 0) + 1 gives 1.
        /// </summary>
        [Column] public int? PrintCount { get; set; }
        [Column] public string InvoiceType { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// Discount and the amount and cost columns below are non-nullable decimals: unset ones
        /// insert as 0, and a NULL in the database throws on load.
        /// </summary>
        [Column] public decimal Discount { get; set; }
        [Column] public decimal OtherAmount1 { get; set; }
        [Column] public string OtherNote1 { get; set; }
        [Column] public decimal OtherAmount2 { get; set; }
        [Column] public string OtherNote2 { get; set; }
        [Column] public decimal InvoiceAmount { get; set; }
        [Column] public decimal TotalCost { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.ORD_SaleInvoiceView")]
    public partial class ORD_SaleInvoiceView
    {
        [Column] public string InvoiceID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string WaySaleID { get; set; }
        [Column] public string CustomerID { get; set; }
        [Column] public string CustomerName { get; set; }
        /// <summary>
        /// The view carries the customer's township, a column the table class does not have.
        /// </summary>
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public DateTime InvoiceDate { get; set; }
        [Column] public DateTime? PrintDate { get; set; }
        [Column] public int? PrintCount { get; set; }
        [Column] public string InvoiceType { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal Discount { get; set; }
        [Column] public decimal OtherAmount1 { get; set; }
        [Column] public string OtherNote1 { get; set; }
        [Column] public decimal OtherAmount2 { get; set; }
        [Column] public string OtherNote2 { get; set; }
        [Column] public decimal InvoiceAmount { get; set; }
        [Column] public decimal TotalCost { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
