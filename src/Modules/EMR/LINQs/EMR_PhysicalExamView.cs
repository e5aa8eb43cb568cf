using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PhysicalExamView")]
    public partial class EMR_PhysicalExamView
    {
    }
}
