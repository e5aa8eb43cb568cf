/*
 * Maps the dbo.EMR_APPStep table for LINQ to SQL, keyed by ApprovalStepID. Each step ties an
 * AppConfigID to a RoleID and carries audit stamps.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_APPStep")]
    public partial class EMR_APPStep
    {
        [Column(IsPrimaryKey = true)] public string ApprovalStepID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppConfigID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? IsEnd { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string RoleID { get; set; }
        /// <summary>
        /// Nullable decimal, so a step row may have no State value at all.
        /// </summary>
        [Column] public decimal? State { get; set; }
    }
}
