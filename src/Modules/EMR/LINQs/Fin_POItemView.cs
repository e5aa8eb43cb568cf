using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Fin_POItemView")]
    public partial class Fin_POItemView
    {
    }
}
