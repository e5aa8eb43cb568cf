using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationCapitationItemView")]
    public partial class EMR_StationCapitationItemView
    {
    }
}
