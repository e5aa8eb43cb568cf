using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceDrugClaimView")]
    public partial class EMR_FeeForServiceDrugClaimView
    {
    }
}
