/*
 * Maps dbo.INV_StockRequest to an editable LINQ to SQL entity keyed by StockRequestID. It holds
 * request, issue and remaining quantities for an item at a location and station, with the RefID,
 * RefNo, RefType and SubRef columns beside them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StockRequest")]
    public partial class INV_StockRequest
    {
        [Column(IsPrimaryKey = true)] public string StockRequestID { get; set; }
        [Column] public string DefaultUnit { get; set; }
        [Column] public decimal? IssueQty { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string LocationGroup { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public DateTime? RefDate { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public string RefNo { get; set; }
        [Column] public string RefType { get; set; }
        /// <summary>
        /// RemainQty, RequestQty and IssueQty each have a Total counterpart stored in its own
        /// nullable column. Nothing in this class computes one from another, so whoever writes a
        /// row sets each value.
        /// </summary>
        [Column] public decimal? RemainQty { get; set; }
        [Column] public DateTime? RequestOn { get; set; }
        [Column] public decimal? RequestQty { get; set; }
        [Column] public string RequestTitle { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string SubRefID { get; set; }
        [Column] public string SubRefType { get; set; }
        [Column] public decimal? TotalIssueQty { get; set; }
        [Column] public decimal? TotalRemainQty { get; set; }
        [Column] public decimal? TotalRequestQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
