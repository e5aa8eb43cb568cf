/*
 * Maps rows of table dbo.EMR_PhysicalExam for LINQ to SQL, keyed by PhysicalExamID. Each row holds
 * one exam description for a VisitID, with ExamOn stored apart from the CreatedOn audit date.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PhysicalExam")]
    public partial class EMR_PhysicalExam
    {
        [Column(IsPrimaryKey = true)] public string PhysicalExamID { get; set; }
        [Column] public string ExamDescription { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public DateTime? ExamOn { get; set; }
    }
}
