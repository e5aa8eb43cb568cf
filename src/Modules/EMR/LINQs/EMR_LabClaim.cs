using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LabClaim")]
    public partial class EMR_LabClaim
    {
    }
}
