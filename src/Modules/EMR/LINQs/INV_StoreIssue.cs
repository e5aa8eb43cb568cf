/*
 * Maps dbo.INV_StoreIssue to an editable LINQ to SQL entity keyed by IssueID, with issue number,
 * date, status, location, station, remark and audit columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_StoreIssue")]
    public partial class INV_StoreIssue
    {
        [Column(IsPrimaryKey = true)] public string IssueID { get; set; }
        [Column] public string IssueBy { get; set; }
        [Column] public string IssueNo { get; set; }
        [Column] public DateTime? IssueOn { get; set; }
        [Column] public string IssueStatus { get; set; }
        [Column] public string LocationID { get; set; }
        /// <summary>
        /// Holds an MRID value like the one exposed by INV_MRVIew; no association is declared, so
        /// the two are matched by a join on this string.
        /// </summary>
        [Column] public string MRID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
