/*
 * Maps dbo.INV_StoreIssueItem to an editable LINQ to SQL entity keyed by IssueItemID, whose
 * IssueID holds the key value of an INV_StoreIssue row. It stores issued, received, rejected,
 * balance and stock quantities as separate nullable decimals, none of them computed by this class.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreIssueItem")]
    public partial class INV_StoreIssueItem
    {
        [Column(IsPrimaryKey = true)] public string IssueItemID { get; set; }
        [Column] public decimal? DefaultUnitQty { get; set; }
        [Column] public string GenericID { get; set; }
        [Column] public string IssueBarcodes { get; set; }
        [Column] public string IssueID { get; set; }
        [Column] public string IssueRemarks { get; set; }
        /// <summary>
        /// IssuedQty and TotalIssueQty are independent columns, so setting one leaves the other as
        /// it was.
        /// </summary>
        [Column] public decimal? IssuedQty { get; set; }
        [Column] public string IssuedUOM { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public decimal? OtherIssue { get; set; }
        [Column] public decimal? OtherTotalIssueQty { get; set; }
        /// <summary>
        /// ReceiveQTY and RejectQTY are nullable, so adding them gives null if either is unset; for
        /// 5 received and a null reject, ReceiveQTY + RejectQTY is null, not 5.
        /// </summary>
        [Column] public decimal? ReceiveQTY { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public decimal? RejectQTY { get; set; }
        [Column] public decimal? StationBalanceQTY { get; set; }
        [Column] public decimal? StockInHand { get; set; }
        [Column] public decimal? TotalIssueQty { get; set; }
        [Column] public string UnitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
