using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Location")]
    public partial class Mst_Location
    {
    }

    [Table(Name = "dbo.Mst_LocationView")]
    public partial class Mst_LocationView
    {
    }
}
