using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Schedule")]
    public partial class EMR_Schedule
    {
    }
}
