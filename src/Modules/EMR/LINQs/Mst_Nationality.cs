/*
 * Maps dbo.Mst_Nationality for LINQ to SQL, keyed on NationalityID for identity tracking and
 * writes. The class sets none of its audit columns (CreatedBy/On, ModifiedBy/On, LastAction)
 * itself.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_Nationality")]
    public partial class Mst_Nationality
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string NationalityCode { get; set; }
        [Column(IsPrimaryKey = true)] public string NationalityID { get; set; }
        [Column] public string NationalityName { get; set; }
    }
}
