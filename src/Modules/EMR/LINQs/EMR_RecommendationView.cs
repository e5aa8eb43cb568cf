using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_RecommendationView")]
    public partial class EMR_RecommendationView
    {
    }
}
