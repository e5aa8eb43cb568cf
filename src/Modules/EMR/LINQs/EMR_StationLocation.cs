using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationLocation")]
    public partial class EMR_StationLocation
    {
    }
}
