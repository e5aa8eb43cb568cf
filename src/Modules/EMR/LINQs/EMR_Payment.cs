/*
 * Maps rows of table dbo.EMR_Payment for LINQ to SQL, keyed by PaymentID. Each row records one
 * amount against an InvoiceID, with CurrencyExchangeID held as a plain string column.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Payment")]
    public partial class EMR_Payment
    {
        [Column(IsPrimaryKey = true)] public string PaymentID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// Nullable decimal; the class does not require a value or check its sign.
        /// </summary>
        [Column] public decimal? PaymentAmount { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
