/*
 * Maps dbo.Mst_Country, keyed on CountryID, for LINQ to SQL change tracking and writes. It also
 * maps dbo.Mst_CountryView, which exposes only the ID, code, name, description and Active flag.
 * The view type has no primary key, so the DataContext allows queries on it but rejects inserts,
 * updates and deletes.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Country")]
    public partial class Mst_Country
    {
        [Column(IsPrimaryKey = true)] public string CountryID { get; set; }
        [Column] public string CountryCode { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string LastAction { get; set; }
    }

    [Table(Name = "dbo.Mst_CountryView")]
    public partial class Mst_CountryView
    {
        [Column] public string CountryID { get; set; }
        [Column] public string CountryCode { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string Description { get; set; }
        [Column] public bool? Active { get; set; }
    }
}
