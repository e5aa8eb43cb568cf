using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppointmentView")]
    public partial class EMR_AppointmentView
    {
    }
}
