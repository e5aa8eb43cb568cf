using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationDoctor")]
    public partial class EMR_StationDoctor
    {
    }
}
