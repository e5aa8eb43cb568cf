using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_IndentClaimRequest")]
    public partial class EMR_IndentClaimRequest
    {
    }
}
