/*
 * Maps each row of dbo.Fin_POItem to an updatable LINQ to SQL entity keyed by POItemID, one line
 * of a PO linked to its Fin_PO header only by the POID value. The quantity, price, discount and
 * cost columns are stored separately, and nothing in this class computes one from another, so
 * whichever code writes them must keep them consistent.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_POItem")]
    public partial class Fin_POItem
    {
        /// <summary>
        /// Not database-generated, so it must be set before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string POItemID { get; set; }
        [Column] public decimal? Balance { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public decimal? DiscountPercentage { get; set; }
        [Column] public decimal? FOCQty { get; set; }
        [Column] public decimal? FinalPrice { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string ItemID { get; set; }
        /// <summary>
        /// This is a plain string with no association, so LINQ to SQL does not remove these rows
        /// when their Fin_PO is deleted.
        /// </summary>
        [Column] public string POID { get; set; }
        [Column] public decimal? POQty { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public decimal? ReceivedQty { get; set; }
        [Column] public decimal? RemainingQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalDiscount { get; set; }
        [Column] public decimal? TotalPOQty { get; set; }
        [Column] public decimal? TotalUnitQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
