using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationItem")]
    public partial class EMR_StationItem
    {
    }
}
