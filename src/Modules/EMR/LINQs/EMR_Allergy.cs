using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Allergy")]
    public partial class EMR_Allergy
    {
    }
}
