/*
 * Holds two LINQ to SQL mappings: Mst_Brand for the writable dbo.Mst_Brand table, keyed on
 * BrandID, and Mst_BrandView for dbo.Mst_BrandView, which keeps only the descriptive columns and
 * the Active flag. The view type has no key, so it can only be queried.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Brand")]
    public partial class Mst_Brand
    {
        [Column(IsPrimaryKey = true)] public string BrandID { get; set; }
        [Column] public string BrandCode { get; set; }
        [Column] public string BrandName { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_BrandView")]
    public partial class Mst_BrandView
    {
        [Column] public string BrandID { get; set; }
        [Column] public string BrandCode { get; set; }
        [Column] public string BrandName { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
