using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DocCommentView")]
    public partial class EMR_DocCommentView
    {
    }
}
