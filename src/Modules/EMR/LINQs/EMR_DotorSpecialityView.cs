/*
 * Query-only mapping of dbo.EMR_DotorSpecialityView. DoctorSpecialityID is a plain column here,
 * not a key, so LINQ to SQL does not submit changes for these rows.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_DotorSpecialityView")]
    public partial class EMR_DotorSpecialityView
    {
        [Column] public string DoctorSpecialityID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string DoctorID { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitle { get; set; }
    }
}
