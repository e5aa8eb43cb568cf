using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Appointment")]
    public partial class EMR_Appointment
    {
    }
}
