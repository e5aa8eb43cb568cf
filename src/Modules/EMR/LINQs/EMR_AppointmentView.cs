/*
 * Read-only mapping of dbo.EMR_AppointmentView: every appointment column except CreatedBy,
 * LastAction, ModifiedBy and ModifiedOn. It adds DoctorName, DoctorNameEnglish, ScheduleNo,
 * SpecialityTitleMM and StationName. No member is a primary key, so the context can query these
 * rows but not change them.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_AppointmentView")]
    public partial class EMR_AppointmentView
    {
        [Column] public string AppointmentID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Address { get; set; }
        [Column] public DateTime? AppointmentDate { get; set; }
        [Column] public string AppointmentNo { get; set; }
        [Column] public DateTime? AppointmentTime { get; set; }
        [Column] public string ContactInfo { get; set; }
        /// <summary>
        /// Non-nullable here, though nullable in EMR_Appointment. A NULL value fails when the row
        /// is materialized.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public DateTime? Date { get; set; }
        [Column] public string Descritption { get; set; }
        [Column] public string DoctorID { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string DoctorNameEnglish { get; set; }
        [Column] public string Email { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string Reminder { get; set; }
        [Column] public string ScheduleID { get; set; }
        [Column] public string ScheduleInfoID { get; set; }
        [Column] public string ScheduleNo { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public int? age { get; set; }
        [Column] public string gender { get; set; }
    }
}
