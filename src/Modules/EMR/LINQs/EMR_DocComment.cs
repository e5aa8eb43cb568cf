using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DocComment")]
    public partial class EMR_DocComment
    {
    }
}
