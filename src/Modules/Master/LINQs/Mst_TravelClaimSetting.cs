using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_TravelClaimSetting")]
    public partial class Mst_TravelClaimSetting
    {
    }
}
