using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_HSA3View")]
    public partial class EMR_HSA3View
    {
    }
}
