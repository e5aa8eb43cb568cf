using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestItem")]
    public partial class EMR_IndentClaimRequestItem
    {
        [Column] public string IssueItemID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
