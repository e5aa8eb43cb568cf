using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationSpeciality")]
    public partial class EMR_StationSpeciality
    {
    }
}
