/*
 * Reads rows of dbo.EMR_InvoiceView: every EMR_Invoice column except CreatedBy, ModifiedBy,
 * ModifiedOn and LastAction, plus patient, address, visit, location, currency code and clinic
 * fields. No key is declared, so LINQ to SQL neither tracks nor submits these objects.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_InvoiceView")]
    public partial class EMR_InvoiceView
    {
        [Column] public string InvoiceID { get; set; }
        [Column] public string InvoiceNo { get; set; }
        [Column] public string InvoiceType { get; set; }
        [Column] public string VisitID { get; set; }
        /// <summary>
        /// Sits alongside PatientName and PatientNo, so a query can filter on the ID while showing
        /// the name and number.
        /// </summary>
        [Column] public string PatientID { get; set; }
        [Column] public DateTime? InvoiceDate { get; set; }
        [Column] public string Status { get; set; }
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
        [Column] public DateTime? CreatedOn { get; set; }
        /// <summary>
        /// The code is exposed next to CurrencyExchangeID, so showing it takes no second query.
        /// </summary>
        [Column] public string CurrencyExchangeCode { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string LocationCode { get; set; }
        [Column] public string EMRLocationID { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string AddressNo { get; set; }
        [Column] public string Building { get; set; }
        [Column] public string Lane { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Country { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string ServiceType { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public string Establishment { get; set; }
        /// <summary>
        /// Nullable like the other amounts. In memory, Enumerable.Sum over decimal? skips nulls, so
        /// a list where every fee is NULL sums to 0.
        /// </summary>
        [Column] public decimal? ConsultationFee { get; set; }
    }
}
