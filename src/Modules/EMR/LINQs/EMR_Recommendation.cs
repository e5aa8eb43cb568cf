using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Recommendation")]
    public partial class EMR_Recommendation
    {
    }
}
