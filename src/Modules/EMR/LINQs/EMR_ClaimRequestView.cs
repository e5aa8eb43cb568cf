using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ClaimRequestView")]
    public partial class EMR_ClaimRequestView
    {
    }
}
