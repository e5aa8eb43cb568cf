using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Approval")]
    public partial class EMR_Approval
    {
        [Column(IsPrimaryKey = true)] public string ApproveID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string AppUserID { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string ApprovedStatus { get; set; }
        [Column] public bool? CorrentTask { get; set; }
        [Column] public string Remark { get; set; }
    }
}
