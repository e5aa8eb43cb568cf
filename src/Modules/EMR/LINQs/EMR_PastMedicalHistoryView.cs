/*
 * Maps rows of dbo.EMR_PastMedicalHistoryView for LINQ to SQL: the history columns plus VisitNo
 * and CreatedByCode. With no primary key member, LINQ to SQL reads these rows but cannot insert,
 * update or delete them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PastMedicalHistoryView")]
    public partial class EMR_PastMedicalHistoryView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string MedicalHistoryID { get; set; }
        [Column] public DateTime? NoteOn { get; set; }
        [Column] public string MedicalHistory { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
