using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientDetailView")]
    public partial class EMR_PatientDetailView
    {
    }
}
