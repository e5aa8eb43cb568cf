/*
 * Maps three township sources for LINQ to SQL: the Mst_Township table keyed on TownshipID, the
 * read-only Mst_TownshipView view, and the Mst_TownshipOffice table keyed on TownshipOfficeID. An
 * office points at its township through TownshipID. It also stores TownshipCode and TownshipName
 * in its own columns, so those values are saved with the office row. This mapping does not refresh
 * them when the township changes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Township")]
    public partial class Mst_Township
    {
        [Column(IsPrimaryKey = true)] public string TownshipID { get; set; }
        [Column] public string TownshipCode { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string TownshipName2 { get; set; }
        [Column] public string RegionID { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_TownshipView")]
    public partial class Mst_TownshipView
    {
        /// <summary>
        /// City and CreatedByCode exist only in the view, so they cannot be set or queried through
        /// Mst_Township.
        /// </summary>
        [Column] public string City { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipCode { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string TownshipName2 { get; set; }
        [Column] public string RegionID { get; set; }
        [Column] public string Note { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public bool? Active { get; set; }
    }

    [Table(Name = "dbo.Mst_TownshipOffice")]
    public partial class Mst_TownshipOffice
    {
        /// <summary>
        /// The office class has no LastAction property, so nothing records a last action on office
        /// rows through this mapping.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string TownshipOfficeID { get; set; }
        [Column] public string TownshipID { get; set; }
        [Column] public string TownshipCode { get; set; }
        [Column] public string TownshipName { get; set; }
        [Column] public string OfficeCode { get; set; }
        [Column] public string OfficeName { get; set; }
        [Column] public string OfficeType { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
    }
}
