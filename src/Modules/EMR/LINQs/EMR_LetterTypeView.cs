using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_LetterTypeView")]
    public partial class EMR_LetterTypeView
    {
    }
}
