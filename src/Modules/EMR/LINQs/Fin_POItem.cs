using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_POItem")]
    public partial class Fin_POItem
    {
    }
}
