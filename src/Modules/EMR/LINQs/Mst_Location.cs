/*
 * Maps dbo.Mst_Location for LINQ to SQL with LocationID as the key used for change tracking and
 * writes. Other properties bind to same-named columns and are nullable where NULL can come back.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_Location")]
    public partial class Mst_Location
    {
        [Column(IsPrimaryKey = true)] public string LocationID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? IsTranferWard { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string LocationCode { get; set; }
        [Column] public string LocationGroup { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string LocationType { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string TownshipID { get; set; }
        /// <summary>
        /// TownshipName is stored in this table next to TownshipID, and nothing in the type ties
        /// the two together, so changing one leaves the other as it was.
        /// </summary>
        [Column] public string TownshipName { get; set; }
    }
}
