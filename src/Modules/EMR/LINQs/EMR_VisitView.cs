using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VisitView")]
    public partial class EMR_VisitView
    {
    }
}
