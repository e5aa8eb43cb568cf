/*
 * Read-only LINQ to SQL mapping of dbo.Mst_CountryView: the country columns with CreatedByCode and
 * CreatedOn instead of the full audit set, and no primary key, so no changes can be submitted.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_CountryView")]
    public partial class Mst_CountryView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CountryCode { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
