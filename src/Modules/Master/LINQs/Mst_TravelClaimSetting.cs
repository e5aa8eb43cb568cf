/*
 * Maps the Mst_TravelClaimSetting table for LINQ to SQL, keyed on TravelClaimSettingID, with a
 * FromCity/ToCity pair and an Active flag.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_TravelClaimSetting")]
    public partial class Mst_TravelClaimSetting
    {
        [Column(IsPrimaryKey = true)] public string TravelClaimSettingID { get; set; }
        [Column] public string FromCity { get; set; }
        [Column] public string ToCity { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
