using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Monthly_Enroll")]
    public partial class EMR_Monthly_Enroll
    {
    }
}
