using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ApprovalView")]
    public partial class EMR_ApprovalView
    {
    }
}
