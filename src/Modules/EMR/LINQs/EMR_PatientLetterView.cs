using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientLetterView")]
    public partial class EMR_PatientLetterView
    {
    }
}
