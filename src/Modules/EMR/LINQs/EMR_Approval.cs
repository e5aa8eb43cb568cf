/*
 * Maps dbo.EMR_Approval, keyed by ApproveID. Each row is one approval entry for a referenced
 * record, identified by RefType and RefID, at an approval step of a configuration. It records the
 * approving user, the time, status and remark of the decision.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Approval")]
    public partial class EMR_Approval
    {
        [Column(IsPrimaryKey = true)] public string ApproveID { get; set; }
        [Column] public string APPConfigID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppUserID { get; set; }
        [Column] public string ApprovalStepID { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string ApprovedRemark { get; set; }
        [Column] public string ApprovedStatus { get; set; }
        /// <summary>
        /// Nullable flag. EMR_ApprovalView exposes it together with the step's State, IsEnd and
        /// RoleID.
        /// </summary>
        [Column] public bool? CorrentTask { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public string RefType { get; set; }
        [Column] public string Remark { get; set; }
    }
}
