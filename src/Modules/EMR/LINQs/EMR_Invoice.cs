/*
 * Maps rows of dbo.EMR_Invoice for LINQ to SQL. InvoiceID is the key, and the other columns hold
 * amounts, string references to visit, patient, currency exchange and location, and audit data.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Invoice")]
    public partial class EMR_Invoice
    {
        /// <summary>
        /// It is not database-generated, so it must be assigned before InsertOnSubmit. With no
        /// version column declared, an update also compares the original values of the other
        /// columns in its WHERE clause.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string InvoiceID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string InvoiceType { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string Status { get; set; }
        /// <summary>
        /// Every amount here is decimal? and may be NULL. C# arithmetic then yields null, so 10m +
        /// null gives null rather than 10.
        /// </summary>
        [Column] public decimal? InvoicePayment { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? DiscountPercent { get; set; }
        [Column] public decimal? TotalDiscount { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public string Other1Remark { get; set; }
        [Column] public decimal? Other1Amount { get; set; }
        [Column] public string Other2Remark { get; set; }
        [Column] public decimal? Other2Amount { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
