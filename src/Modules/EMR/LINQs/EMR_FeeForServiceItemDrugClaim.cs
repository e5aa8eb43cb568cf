using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceItemDrugClaim")]
    public partial class EMR_FeeForServiceItemDrugClaim
    {
    }
}
