using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleInfoView")]
    public partial class EMR_ScheduleInfoView
    {
    }
}
