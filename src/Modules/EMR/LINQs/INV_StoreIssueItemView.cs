/*
 * Read-only LINQ to SQL mapping of dbo.INV_StoreIssueItemView. It combines the INV_StoreIssueItem
 * quantity columns with issue number, date and status, item, location and station names, MR
 * references, and request and remain quantities. No primary key is declared, so LINQ to SQL loads
 * rows without identity tracking and rejects any insert, update or delete of them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreIssueItemView")]
    public partial class INV_StoreIssueItemView
    {
        [Column] public string CreatedByCode { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string GenericName { get; set; }
        [Column] public string IssueBarcodes { get; set; }
        [Column] public string IssueID { get; set; }
        [Column] public string IssueItemID { get; set; }
        [Column] public string IssueNo { get; set; }
        [Column] public DateTime? IssueOn { get; set; }
        [Column] public string IssueRemarks { get; set; }
        [Column] public string IssueStatus { get; set; }
        [Column] public decimal? IssuedQty { get; set; }
        [Column] public string IssuedUOM { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string ItemNo { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string MRID { get; set; }
        [Column] public string MRNo { get; set; }
        [Column] public decimal? OtherIssue { get; set; }
        [Column] public decimal? OtherTotalIssueQty { get; set; }
        [Column] public decimal? ReceiveQTY { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public decimal? RejectQTY { get; set; }
        /// <summary>
        /// RemainQty and RequestQty appear here but not in INV_StoreIssueItem, so they can be read
        /// through this mapping but not saved through that entity.
        /// </summary>
        [Column] public decimal? RemainQty { get; set; }
        [Column] public decimal? RequestQty { get; set; }
        [Column] public decimal? StationBalanceQTY { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        /// <summary>
        /// Nullable like the other quantities; in a LINQ to SQL query, Sum over this column returns
        /// null, not 0, when no row has a value.
        /// </summary>
        [Column] public decimal? StockInHand { get; set; }
        [Column] public decimal? TotalIssueQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public string UomLabel { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
