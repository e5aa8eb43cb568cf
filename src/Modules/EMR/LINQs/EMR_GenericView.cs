using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_GenericView")]
    public partial class EMR_GenericView
    {
    }
}
