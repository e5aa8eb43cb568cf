using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientDetail")]
    public partial class EMR_PatientDetail
    {
    }
}
