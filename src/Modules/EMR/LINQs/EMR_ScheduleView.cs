using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleView")]
    public partial class EMR_ScheduleView
    {
    }
}
