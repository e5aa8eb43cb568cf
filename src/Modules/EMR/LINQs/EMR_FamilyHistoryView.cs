using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FamilyHistoryView")]
    public partial class EMR_FamilyHistoryView
    {
    }
}
