using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VitalSignForAllDataView")]
    public partial class EMR_VitalSignForAllDataView
    {
        [Column] public string VitalSignID { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
