using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationUserView")]
    public partial class EMR_StationUserView
    {
    }
}
