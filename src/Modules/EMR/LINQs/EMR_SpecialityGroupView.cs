/*
 * Reads dbo.EMR_SpecialityGroupView, the group columns with CreatedByCode in place of CreatedBy.
 * With no key member it is query-only under LINQ to SQL, and its rows are not identity-tracked.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_SpecialityGroupView")]
    public partial class EMR_SpecialityGroupView
    {
        [Column] public string SpecialityGroupID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string SpecialityGroupName { get; set; }
        [Column] public string Status { get; set; }
    }
}
