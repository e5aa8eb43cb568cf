using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleInfo")]
    public partial class EMR_ScheduleInfo
    {
    }
}
