using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Approval")]
    public partial class EMR_Approval
    {
    }
}
