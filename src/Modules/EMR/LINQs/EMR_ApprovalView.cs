using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ApprovalView")]
    public partial class EMR_ApprovalView
    {
        [Column] public string ApproveID { get; set; }
        [Column] public string APPConfigID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public bool? IsEnd { get; set; }
        [Column] public string RefID { get; set; }
        [Column] public decimal? State { get; set; }
    }
}
