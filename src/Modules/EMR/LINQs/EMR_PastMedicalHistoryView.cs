using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PastMedicalHistoryView")]
    public partial class EMR_PastMedicalHistoryView
    {
    }
}
