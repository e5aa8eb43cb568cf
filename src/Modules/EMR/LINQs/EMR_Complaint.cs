using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Complaint")]
    public partial class EMR_Complaint
    {
    }
}
