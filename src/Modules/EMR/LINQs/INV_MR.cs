/*
 * Maps each row of dbo.INV_MR to an updatable LINQ to SQL entity keyed by MRID. It is the header
 * whose lines are INV_MRItem rows sharing the same MRID. No UpdateCheck is set, so every column
 * takes part in the concurrency check when changes are submitted.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.INV_MR")]
    public partial class INV_MR
    {
        /// <summary>
        /// Not database-generated, so it must be set before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string MRID { get; set; }
        [Column] public string ApprovedBy { get; set; }
        [Column] public string ApprovedRemark { get; set; }
        [Column] public DateTime? MRDate { get; set; }
        [Column] public string MRNo { get; set; }
        [Column] public string MRStatus { get; set; }
        [Column] public string MRType { get; set; }
        [Column] public string RequestByID { get; set; }
        [Column] public string RequestToID { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StatusRemark { get; set; }
        [Column] public string SuperApprovedBy { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }
}
