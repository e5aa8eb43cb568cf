using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CapitationItemView")]
    public partial class EMR_CapitationItemView
    {
    }
}
