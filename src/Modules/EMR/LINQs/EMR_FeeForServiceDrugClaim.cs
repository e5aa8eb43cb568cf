using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceDrugClaim")]
    public partial class EMR_FeeForServiceDrugClaim
    {
    }
}
