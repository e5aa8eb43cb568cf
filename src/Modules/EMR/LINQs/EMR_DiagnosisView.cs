using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DiagnosisView")]
    public partial class EMR_DiagnosisView
    {
    }
}
