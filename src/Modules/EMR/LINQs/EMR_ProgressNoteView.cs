using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ProgressNoteView")]
    public partial class EMR_ProgressNoteView
    {
    }
}
