using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationLocationView")]
    public partial class EMR_StationLocationView
    {
    }
}
