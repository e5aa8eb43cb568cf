using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ClaimRequest")]
    public partial class EMR_ClaimRequest
    {
    }
}
