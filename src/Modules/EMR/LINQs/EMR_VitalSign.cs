using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VitalSign")]
    public partial class EMR_VitalSign
    {
    }
}
