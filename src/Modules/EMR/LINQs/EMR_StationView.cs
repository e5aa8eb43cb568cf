using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationView")]
    public partial class EMR_StationView
    {
    }
}
