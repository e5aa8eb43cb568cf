/*
 * Reads rows of the dbo.EMR_IndentClaimRequestItemView view. No primary key is declared, so LINQ
 * to SQL can query these objects but refuses to insert, update or delete them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestItemView")]
    public partial class EMR_IndentClaimRequestItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string IndentClaimRequestID { get; set; }
        /// <summary>
        /// Matches EMR_IndentClaimRequestItem.IndentClaimRequestItemID by name. This part of the
        /// class declares no association, so a query must join on this value explicitly.
        /// </summary>
        [Column] public string IndentClaimRequestItemID { get; set; }
        [Column] public string IssueItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public string StockInNo { get; set; }
        [Column] public decimal? TotalCost { get; set; }
        [Column] public decimal? TotalInQty { get; set; }
        [Column] public string UomLabel { get; set; }
    }
}
