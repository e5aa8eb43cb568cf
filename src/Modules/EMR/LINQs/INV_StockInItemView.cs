/*
 * Read-only LINQ to SQL mapping of dbo.INV_StockInItemView, which places the quantity and price
 * columns of INV_StockInItem beside name, number, label and supplier text. No primary key is
 * declared, so rows load without identity tracking and cannot be submitted as changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockInItemView")]
    public partial class INV_StockInItemView
    {
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string CurrencyExchangeCode { get; set; }
        [Column] public string CurrencyExchangeName { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public decimal? InQty { get; set; }
        /// <summary>
        /// A null here is neither true nor false, so a test must choose how to treat it;
        /// IsNeedExpire == true treats null as false.
        /// </summary>
        [Column] public bool? IsNeedExpire { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StockInID { get; set; }
        [Column] public string StockInItemID { get; set; }
        [Column] public string StockInNo { get; set; }
        [Column] public string SupplierName { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalInQty { get; set; }
        [Column] public string UOMCombineLabels { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// Nullable date; in a query ordered by it, SQL Server places null dates first in ascending
        /// order.
        /// </summary>
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
