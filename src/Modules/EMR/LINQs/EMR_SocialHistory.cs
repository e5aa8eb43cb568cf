using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_SocialHistory")]
    public partial class EMR_SocialHistory
    {
    }
}
