using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationSpecialityView")]
    public partial class EMR_StationSpecialityView
    {
    }
}
