/*
 * Maps dbo.Mst_City, keyed on CityID, and dbo.Mst_CityView, which adds StageName beside StageID
 * and leaves out the audit columns. Only the table type has a primary key, so only it can be
 * written through a DataContext.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_City")]
    public partial class Mst_City
    {
        [Column(IsPrimaryKey = true)] public string CityID { get; set; }
        [Column] public string CityCode { get; set; }
        [Column] public string CityName { get; set; }
        /// <summary>
        /// Mst_City keeps only StageID, while StageName is available on Mst_CityView.
        /// </summary>
        [Column] public string StageID { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_CityView")]
    public partial class Mst_CityView
    {
        [Column] public string CityID { get; set; }
        [Column] public string CityCode { get; set; }
        [Column] public string CityName { get; set; }
        [Column] public string StageID { get; set; }
        [Column] public string StageName { get; set; }
        [Column] public string Note { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
