using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientLetter")]
    public partial class EMR_PatientLetter
    {
    }
}
