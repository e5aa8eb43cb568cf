/*
 * Maps dbo.EMR_Speciality rows. Each row has titles, a code number, a SpecialityGroupID string
 * named like the key of EMR_SpecialityGroup, a ShowSeq value and a leave-day range.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Speciality")]
    public partial class EMR_Speciality
    {
        [Column(IsPrimaryKey = true)] public string SpecialityID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// FromLeaveDay and ToLeaveDay are nullable decimals, so fractional days such as 0.5 fit.
        /// Nothing here checks that From is at most To.
        /// </summary>
        [Column] public decimal? FromLeaveDay { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public decimal? ShowSeq { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public string SpecialityGroupID { get; set; }
        [Column] public string SpecialityTitle { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        [Column] public string Status { get; set; }
        [Column] public decimal? ToLeaveDay { get; set; }
        /// <summary>
        /// isLeaveValidation is nullable, so a NULL stays null and is not read as false.
        /// </summary>
        [Column] public bool? isLeaveValidation { get; set; }
    }
}
