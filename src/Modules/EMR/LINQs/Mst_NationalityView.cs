/*
 * Read shape for dbo.Mst_NationalityView. It carries no primary key, so LINQ to SQL can query it
 * but rejects inserts, updates and deletes on it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.Mst_NationalityView")]
    public partial class Mst_NationalityView
    {
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string NationalityCode { get; set; }
        [Column] public string NationalityID { get; set; }
        [Column] public string NationalityName { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
