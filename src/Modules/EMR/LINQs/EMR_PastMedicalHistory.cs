using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PastMedicalHistory")]
    public partial class EMR_PastMedicalHistory
    {
    }
}
