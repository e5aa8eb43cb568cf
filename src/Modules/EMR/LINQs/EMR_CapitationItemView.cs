/*
 * Read-only mapping of dbo.EMR_CapitationItemView: the item columns plus CreatedByCode, without
 * the audit stamps. Lacking a primary key member, it can be queried but not changed through the
 * context.
 */
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CapitationItemView")]
    public partial class EMR_CapitationItemView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CapitationItemID { get; set; }
        [Column] public string CapitationItemName { get; set; }
        [Column] public string CapitationItemNo { get; set; }
        [Column] public decimal? CapitationItemPrice { get; set; }
        [Column] public string CapitationItemUnit { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
