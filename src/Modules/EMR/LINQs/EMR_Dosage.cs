using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Dosage")]
    public partial class EMR_Dosage
    {
    }
}
