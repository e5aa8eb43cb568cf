using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequestView")]
    public partial class EMR_IndentClaimRequestView
    {
    }
}
