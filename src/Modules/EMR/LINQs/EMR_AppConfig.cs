using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppConfig")]
    public partial class EMR_AppConfig
    {
    }
}
