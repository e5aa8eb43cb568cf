using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Visit")]
    public partial class EMR_Visit
    {
    }
}
