/*
 * Maps dbo.EMR_StationCapitationItem, a link row pairing one StationID with one CapitationItemID
 * string.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationCapitationItem")]
    public partial class EMR_StationCapitationItem
    {
        /// <summary>
        /// Only StationCapitationItemID is the key, so nothing here stops two rows from linking the
        /// same station and item pair.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string StationCapitationItemID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CapitationItemID { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string StationID { get; set; }
    }
}
