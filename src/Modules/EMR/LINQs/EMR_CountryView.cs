using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CountryView")]
    public partial class EMR_CountryView
    {
    }
}
