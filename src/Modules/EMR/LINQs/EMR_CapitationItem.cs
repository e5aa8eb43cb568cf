using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CapitationItem")]
    public partial class EMR_CapitationItem
    {
    }
}
