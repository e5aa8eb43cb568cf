using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaimItem")]
    public partial class EMR_LabClaimItem
    {
    }
}
