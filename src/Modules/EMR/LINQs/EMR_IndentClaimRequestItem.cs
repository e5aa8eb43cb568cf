/*
 * Maps rows of the dbo.EMR_IndentClaimRequestItem table for LINQ to SQL, with each property bound
 * to the column of its own name.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestItem")]
    public partial class EMR_IndentClaimRequestItem
    {
        /// <summary>
        /// This key is not marked database-generated, so the caller must assign the string before
        /// insert. LINQ to SQL also uses it to find the row on update and delete.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string IndentClaimRequestItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string IndentClaimRequestID { get; set; }
        [Column] public string IssueItemID { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public decimal? TotalCost { get; set; }
    }
}
