/*
 * Maps rows of dbo.EMR_PaymentView for LINQ to SQL, adding CurrencyExchangeCode, InvoiceNo,
 * PatientID and VisitID to the payment columns, so payments can be filtered by patient or visit
 * without writing a join. It has no primary key member, so its rows are read-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PaymentView")]
    public partial class EMR_PaymentView
    {
        [Column] public string PaymentID { get; set; }
        [Column] public string InvoiceID { get; set; }
        [Column] public DateTime? PaymentDate { get; set; }
        [Column] public decimal? PaymentAmount { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string CurrencyExchangeCode { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string VisitID { get; set; }
    }
}
