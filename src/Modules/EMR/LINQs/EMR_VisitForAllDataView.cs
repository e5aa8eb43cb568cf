using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VisitForAllDataView")]
    public partial class EMR_VisitForAllDataView
    {
    }
}
