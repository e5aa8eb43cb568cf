using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FeeForServiceDrugClaimItemView")]
    public partial class EMR_FeeForServiceDrugClaimItemView
    {
    }
}
