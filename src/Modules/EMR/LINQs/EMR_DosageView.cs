/*
 * Query-only mapping of dbo.EMR_DosageView. No member is a primary key, so LINQ to SQL reads these
 * rows but refuses inserts, updates and deletes through this class.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DosageView")]
    public partial class EMR_DosageView
    {
        [Column] public bool? Active { get; set; }
        [Column] public decimal? Count { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string DosageCode { get; set; }
        [Column] public string DosageID { get; set; }
        [Column] public string DosageName { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
    }
}
