/*
 * Query-only mapping of dbo.EMR_CountryView. Without a primary key member, LINQ to SQL can read
 * these rows but cannot submit changes for them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_CountryView")]
    public partial class EMR_CountryView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CountryCode { get; set; }
        [Column] public string CountryID { get; set; }
        [Column] public string CountryName { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string Description { get; set; }
    }
}
