/*
 * Query-only mapping of dbo.EMR_FamilyHistoryView with no primary key. LINQ to SQL reads these
 * rows, which carry VisitNo as well as VisitID, but cannot submit changes for them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FamilyHistoryView")]
    public partial class EMR_FamilyHistoryView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string FamilyHistoryID { get; set; }
        [Column] public DateTime? NoteOn { get; set; }
        [Column] public string FamilyHistory { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
