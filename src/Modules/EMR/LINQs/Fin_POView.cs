/*
 * Read-only LINQ to SQL mapping of dbo.Fin_POView. It holds the Fin_PO header columns plus
 * supplier code and name, user codes, and the Received, Remain and TotalPOQty figures that Fin_PO
 * itself lacks. With no primary key mapped, changes must be made on Fin_PO, found by POID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_POView")]
    public partial class Fin_POView
    {
        [Column] public decimal? Balance { get; set; }
        [Column] public decimal? CommercialTax { get; set; }
        [Column] public decimal? CommercialTaxPercent { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreditDueDate { get; set; }
        [Column] public decimal? CreditPaidAmount { get; set; }
        [Column] public string Currency { get; set; }
        [Column] public string InternalPONo { get; set; }
        [Column] public string ModifiedByCode { get; set; }
        [Column] public decimal? Other1Amount { get; set; }
        [Column] public string Other1Title { get; set; }
        [Column] public decimal? Other2Amount { get; set; }
        [Column] public string Other2Title { get; set; }
        /// <summary>
        /// Non-nullable like Fin_PO.PODate, so every row of the view must carry a PODate or loading
        /// the row throws.
        /// </summary>
        [Column] public DateTime PODate { get; set; }
        [Column] public string POID { get; set; }
        [Column] public string PONo { get; set; }
        [Column] public string PaymentStatus { get; set; }
        /// <summary>
        /// Received, Remain and TotalPOQty come from the view's own query, and nothing here
        /// recomputes them, so they reflect the database at the time of reading.
        /// </summary>
        [Column] public decimal? Received { get; set; }
        [Column] public decimal? Remain { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string SalePersonID { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string SupplierCode { get; set; }
        [Column] public string SupplierID { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalItemCost { get; set; }
        [Column] public decimal? TotalPOQty { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public decimal? VoucherPayAmount { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
