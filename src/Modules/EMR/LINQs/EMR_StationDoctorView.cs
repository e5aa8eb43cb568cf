using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationDoctorView")]
    public partial class EMR_StationDoctorView
    {
    }
}
