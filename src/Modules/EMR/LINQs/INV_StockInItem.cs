/*
 * Maps dbo.INV_StockInItem to an editable LINQ to SQL entity keyed by StockInItemID, whose
 * StockInID holds the key value of an INV_StockIn row; with no association attributes, related
 * rows are reached by joins.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockInItem")]
    public partial class INV_StockInItem
    {
        [Column(IsPrimaryKey = true)] public string StockInItemID { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CurrencyExchangeID { get; set; }
        /// <summary>
        /// Quantities and amounts are nullable decimals, and C# arithmetic on them gives null when
        /// either side is null; a missing Price makes Price * InQty null instead of 0.
        /// </summary>
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public decimal? InQty { get; set; }
        [Column] public string IssueItemID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ManufactureID { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public decimal? RefQty { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StockInID { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalInQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
