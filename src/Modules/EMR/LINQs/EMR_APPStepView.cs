/*
 * Read-only mapping of dbo.EMR_APPStepView: each step with its configuration's type, subtype and
 * remark, plus the approving role's name. No member is marked as primary key, so the data context
 * can query these rows but cannot insert, update or delete them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_APPStepView")]
    public partial class EMR_APPStepView
    {
        [Column] public string ApprovalStepID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppConfigID { get; set; }
        [Column] public string AppConfigSubType { get; set; }
        [Column] public string AppConfigType { get; set; }
        [Column] public string ApprovalUserRoleName { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? IsEnd { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string RoleID { get; set; }
        [Column] public decimal? State { get; set; }
    }
}
