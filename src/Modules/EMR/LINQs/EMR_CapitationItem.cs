/*
 * Maps dbo.EMR_CapitationItem, keyed by CapitationItemID: a named, numbered item with a unit and a
 * price, plus an Active flag and audit stamps.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CapitationItem")]
    public partial class EMR_CapitationItem
    {
        [Column(IsPrimaryKey = true)] public string CapitationItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CapitationItemName { get; set; }
        [Column] public string CapitationItemNo { get; set; }
        /// <summary>
        /// Nullable decimal, so an item may have no price. A null stays null rather than becoming
        /// 0.
        /// </summary>
        [Column] public decimal? CapitationItemPrice { get; set; }
        [Column] public string CapitationItemUnit { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
