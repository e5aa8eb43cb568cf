/*
 * Maps rows of dbo.EMR_FamilyHistory, keyed by FamilyHistoryID, for reading and writing through a
 * DataContext. VisitID ties a row to a visit by value only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_FamilyHistory")]
    public partial class EMR_FamilyHistory
    {
        /// <summary>
        /// NoteOn is a separate column from CreatedOn, so the time of the note and the time of the
        /// record can differ.
        /// </summary>
        [Column] public DateTime? NoteOn { get; set; }
        [Column(IsPrimaryKey = true)] public string FamilyHistoryID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string FamilyHistory { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
    }
}
