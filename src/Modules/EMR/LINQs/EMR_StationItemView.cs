using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationItemView")]
    public partial class EMR_StationItemView
    {
    }
}
