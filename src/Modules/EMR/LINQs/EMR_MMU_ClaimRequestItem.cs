using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_MMU_ClaimRequestItem")]
    public partial class EMR_MMU_ClaimRequestItem
    {
    }
}
