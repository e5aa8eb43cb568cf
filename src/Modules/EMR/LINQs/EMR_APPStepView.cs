using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_APPStepView")]
    public partial class EMR_APPStepView
    {
    }
}
