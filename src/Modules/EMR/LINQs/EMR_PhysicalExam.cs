using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PhysicalExam")]
    public partial class EMR_PhysicalExam
    {
    }
}
