/*
 * Reads dbo.EMR_StationLocationView: station location links with location code, name, type and
 * group, plus station and clinic type names. With no key member the class is query-only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_StationLocationView")]
    public partial class EMR_StationLocationView
    {
        [Column] public string StationLocationID { get; set; }
        /// <summary>
        /// Active is a non-nullable bool here, unlike most Active columns in these classes, so the
        /// view must never return NULL in it. LINQ to SQL throws when it meets a null for a
        /// non-nullable member.
        /// </summary>
        [Column] public bool Active { get; set; }
        [Column] public string ClinicTypeID { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? IsStockInOutStore { get; set; }
        [Column] public string LocationCode { get; set; }
        [Column] public string LocationGroup { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string LocationType { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationCode { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
    }
}
