/*
 * Query-only LINQ to SQL mapping of dbo.EMR_ComplaintView. No member is a primary key, so rows can
 * be queried, for instance by VisitID or VisitNo, but cannot be inserted, updated or deleted
 * through it.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ComplaintView")]
    public partial class EMR_ComplaintView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string ComplaintID { get; set; }
        [Column] public DateTime? ComplaintOn { get; set; }
        [Column] public string ComplaintDescription { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
