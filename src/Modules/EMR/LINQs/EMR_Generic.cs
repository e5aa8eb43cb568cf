using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Generic")]
    public partial class EMR_Generic
    {
    }
}
