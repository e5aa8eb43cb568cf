/*
 * Maps dbo.INV_StockFlow to an editable LINQ to SQL entity keyed by StockFlowID, recording a
 * quantity for an item and location with its reference columns. Unlike most mappings here, FlowOn,
 * FlowQty and RefDate are not nullable.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockFlow")]
    public partial class INV_StockFlow
    {
        [Column(IsPrimaryKey = true)] public string StockFlowID { get; set; }
        [Column] public string Channel { get; set; }
        [Column] public string FlowBy { get; set; }
        /// <summary>
        /// Non-nullable: a NULL in this column makes loading the row throw, and an entity left
        /// unset sends DateTime.MinValue on insert; RefDate follows the same rule.
        /// </summary>
        [Column] public DateTime FlowOn { get; set; }
        /// <summary>
        /// Non-nullable decimal: an unset value is written as 0 rather than null.
        /// </summary>
        [Column] public decimal FlowQty { get; set; }
        [Column] public string FlowTitle { get; set; }
        [Column] public string FlowType { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string LocationGroup { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string OwnerRefID { get; set; }
        [Column] public string OwnerRefType { get; set; }
        [Column] public DateTime RefDate { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public string RefNo { get; set; }
        [Column] public string RefType { get; set; }
        [Column] public string SubRefID { get; set; }
        [Column] public string SubRefType { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
