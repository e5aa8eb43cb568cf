using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_MMU_ClaimRequestItemView")]
    public partial class EMR_MMU_ClaimRequestItemView
    {
    }
}
