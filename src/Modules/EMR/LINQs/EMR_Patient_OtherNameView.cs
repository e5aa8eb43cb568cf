using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Patient_OtherNameView")]
    public partial class EMR_Patient_OtherNameView
    {
    }
}
