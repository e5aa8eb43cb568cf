/*
 * Reads dbo.EMR_ScheduleInfoView, whose rows put the EMR_ScheduleInfo columns beside doctor,
 * speciality and station columns named as on EMR_Schedule. There is no primary key member, so LINQ
 * to SQL allows reads only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_ScheduleInfoView")]
    public partial class EMR_ScheduleInfoView
    {
        /// <summary>
        /// ScheduleInfoID is not a declared key here, so objects are not identity-tracked, and two
        /// queries return separate instances for one row.
        /// </summary>
        [Column] public string ScheduleInfoID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public int? Count { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string Day { get; set; }
        [Column] public string DoctorID { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string DoctorNameEnglish { get; set; }
        [Column] public DateTime? EndTime { get; set; }
        [Column] public string ScheduleID { get; set; }
        [Column] public string ScheduleInfoNo { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        [Column] public DateTime? StartTime { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
    }
}
