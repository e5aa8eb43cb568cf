using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VitalSignView")]
    public partial class EMR_VitalSignView
    {
    }
}
