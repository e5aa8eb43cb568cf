/*
 * Read-only LINQ to SQL mapping of dbo.Fin_POItemView, giving each PO line with its item, generic,
 * currency, supplier, unit label and user codes resolved to text. No primary key is mapped, so the
 * DataContext neither tracks these objects by identity nor accepts changes to them, and edits go
 * through Fin_POItem.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_POItemView")]
    public partial class Fin_POItemView
    {
        [Column] public string ApprovedByName { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string CurrencyExchangeCode { get; set; }
        /// <summary>
        /// Both the currency key and its code and name are present, so a caller can show the text
        /// and still filter by key.
        /// </summary>
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public string CurrencyExchangeName { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public decimal? DiscountPercentage { get; set; }
        [Column] public decimal? FOCQty { get; set; }
        [Column] public decimal? FinalPrice { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string ModifiedByCode { get; set; }
        [Column] public string POID { get; set; }
        /// <summary>
        /// Carries the Fin_POItem key, so a row picked from this view can be loaded for editing by
        /// POItemID.
        /// </summary>
        [Column] public string POItemID { get; set; }
        [Column] public decimal? POQty { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public decimal? ReceivedQty { get; set; }
        [Column] public decimal? RemainingQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalDiscount { get; set; }
        [Column] public decimal? TotalPOQty { get; set; }
        [Column] public decimal? TotalUnitQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
