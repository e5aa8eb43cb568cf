using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LetterType")]
    public partial class EMR_LetterType
    {
    }
}
