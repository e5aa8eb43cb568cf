/*
 * Maps dbo.INV_StockExceptionItem to an editable LINQ to SQL entity keyed by StockExceptionItemID.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockExceptionItem")]
    public partial class INV_StockExceptionItem
    {
        [Column(IsPrimaryKey = true)] public string StockExceptionItemID { get; set; }
        /// <summary>
        /// Cost, Price and QTY are typed as strings while TotalQty is a decimal, so arithmetic has
        /// to parse them first; for example QTY "3" must become 3m before it can be multiplied.
        /// </summary>
        [Column] public string Cost { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemUOMID { get; set; }
        [Column] public string Price { get; set; }
        [Column] public string QTY { get; set; }
        [Column] public string Remark { get; set; }
        /// <summary>
        /// Holds a StockExceptionID value; no association attribute is declared, so reaching that
        /// row takes a join written in the query.
        /// </summary>
        [Column] public string StockExceptionID { get; set; }
        [Column] public decimal? TotalQty { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
