/*
 * Maps rows of dbo.EMR_Complaint, keyed by ComplaintID, so a loaded row can be changed and
 * submitted through a DataContext. VisitID links a row to a visit by value only, with no
 * association declared here.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Complaint")]
    public partial class EMR_Complaint
    {
        [Column(IsPrimaryKey = true)] public string ComplaintID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ComplaintDescription { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public DateTime? ComplaintOn { get; set; }
    }
}
