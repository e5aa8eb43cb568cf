using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestItemView")]
    public partial class EMR_IndentClaimRequestItemView
    {
    }
}
