/*
 * Maps rows of dbo.EMR_ProgressNoteView for LINQ to SQL, adding VisitNo and CreatedByCode to the
 * progress note columns. It has no primary key member, so its rows are read-only to LINQ to SQL.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ProgressNoteView")]
    public partial class EMR_ProgressNoteView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string ProgressID { get; set; }
        [Column] public DateTime? ProgressOn { get; set; }
        [Column] public string Progress { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
