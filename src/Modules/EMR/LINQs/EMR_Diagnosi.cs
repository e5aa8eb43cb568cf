using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Diagnosi")]
    public partial class EMR_Diagnosi
    {
    }
}
