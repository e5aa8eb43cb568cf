using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaimView")]
    public partial class EMR_LabClaimView
    {
    }
}
