using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationCapitationItem")]
    public partial class EMR_StationCapitationItem
    {
    }
}
