using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForService_OPDItem")]
    public partial class EMR_FeeForService_OPDItem
    {
    }
}
