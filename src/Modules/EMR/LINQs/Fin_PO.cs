/*
 * Maps each row of dbo.Fin_PO to an updatable LINQ to SQL entity keyed by POID. It holds the
 * header amounts, tax, credit and status for a PO whose line rows live in Fin_POItem under the
 * same POID. No association is declared, so items are fetched by an explicit query on POID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_PO")]
    public partial class Fin_PO
    {
        /// <summary>
        /// Not database-generated, so assign it before insert and use the same value in each
        /// Fin_POItem.POID.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string POID { get; set; }
        [Column] public string ApprovedBy { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public decimal? CommercialTax { get; set; }
        [Column] public decimal? CommercialTaxPercent { get; set; }
        [Column] public DateTime? CreditDueDate { get; set; }
        [Column] public decimal? CreditPaidAmount { get; set; }
        [Column] public string Currency { get; set; }
        [Column] public string InternalPONo { get; set; }
        [Column] public decimal? Other1Amount { get; set; }
        [Column] public string Other1Title { get; set; }
        [Column] public decimal? Other2Amount { get; set; }
        [Column] public string Other2Title { get; set; }
        /// <summary>
        /// PODate is non-nullable, so a NULL in the column makes loading the row throw, and a new
        /// entity left unset sends DateTime.MinValue.
        /// </summary>
        [Column] public DateTime PODate { get; set; }
        [Column] public string PONo { get; set; }
        [Column] public string PaymentStatus { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string SalePersonID { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalItemCost { get; set; }
        [Column] public decimal? VoucherPayAmount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
