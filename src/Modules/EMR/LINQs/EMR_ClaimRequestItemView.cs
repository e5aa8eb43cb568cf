using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ClaimRequestItemView")]
    public partial class EMR_ClaimRequestItemView
    {
    }
}
