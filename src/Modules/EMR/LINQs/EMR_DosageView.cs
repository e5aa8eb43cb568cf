using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DosageView")]
    public partial class EMR_DosageView
    {
    }
}
