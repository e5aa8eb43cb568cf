using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ProgressNote")]
    public partial class EMR_ProgressNote
    {
    }
}
