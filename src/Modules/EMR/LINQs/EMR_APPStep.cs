using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_APPStep")]
    public partial class EMR_APPStep
    {
    }
}
