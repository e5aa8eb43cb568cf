/*
 * Reads dbo.EMR_StationItemView: five columns that give each station item link its ItemName. It
 * has no key member and supports queries only.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationItemView")]
    public partial class EMR_StationItemView
    {
        [Column] public string StationItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ItemID { get; set; }
        [Column] public string ItemName { get; set; }
        [Column] public string StationID { get; set; }
    }
}
