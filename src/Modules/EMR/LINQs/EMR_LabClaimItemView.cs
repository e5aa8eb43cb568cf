using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaimItemView")]
    public partial class EMR_LabClaimItemView
    {
    }
}
