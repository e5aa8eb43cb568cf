/*
 * Maps rows of dbo.EMR_PhysicalExamView for LINQ to SQL, adding VisitNo and CreatedByCode to the
 * exam columns. With no primary key member, LINQ to SQL can query these rows but not change them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PhysicalExamView")]
    public partial class EMR_PhysicalExamView
    {
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string PhysicalExamID { get; set; }
        [Column] public DateTime? ExamOn { get; set; }
        [Column] public string ExamDescription { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string CreatedByCode { get; set; }
    }
}
