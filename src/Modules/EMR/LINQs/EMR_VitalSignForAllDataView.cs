using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VitalSignForAllDataView")]
    public partial class EMR_VitalSignForAllDataView
    {
    }
}
