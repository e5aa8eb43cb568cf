using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FamilyHistory")]
    public partial class EMR_FamilyHistory
    {
    }
}
