using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppConfigView")]
    public partial class EMR_AppConfigView
    {
    }
}
