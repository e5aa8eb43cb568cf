using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_SocialHistoryView")]
    public partial class EMR_SocialHistoryView
    {
    }
}
