using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ComplaintView")]
    public partial class EMR_ComplaintView
    {
    }
}
