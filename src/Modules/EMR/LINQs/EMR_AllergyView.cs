using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AllergyView")]
    public partial class EMR_AllergyView
    {
    }
}
