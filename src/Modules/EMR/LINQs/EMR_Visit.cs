/*
 * Maps dbo.EMR_Visit, one row per visit. PatientID, DoctorID, LocationID and up to three
 * speciality IDs are plain strings, alongside visit time, type, status and follow-up fields.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_Visit")]
    public partial class EMR_Visit
    {
        [Column] public string LastAction { get; set; }
        [Column(IsPrimaryKey = true)] public string VisitID { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// IsEnroll is a string, not a bool, so tests on it compare text and must match the exact
        /// stored values.
        /// </summary>
        [Column] public string IsEnroll { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? VisitOn { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string DoctorID { get; set; }
        /// <summary>
        /// SpecialityID, Sec_SpecialityID and Ter_SpecialityID are three independent nullable
        /// strings. Nothing here requires them to differ or to be filled in order.
        /// </summary>
        [Column] public string SpecialityID { get; set; }
        [Column] public string Sec_SpecialityID { get; set; }
        [Column] public string Ter_SpecialityID { get; set; }
        [Column] public string VisitType { get; set; }
        [Column] public string ServiceType { get; set; }
        [Column] public string ProcedureType { get; set; }
        [Column] public string VisitRecordStatus { get; set; }
        [Column] public int? OGVisitCount { get; set; }
        [Column] public string FollowUpVisitNo { get; set; }
        [Column] public bool? PrintLeaveLetter { get; set; }
    }
}
