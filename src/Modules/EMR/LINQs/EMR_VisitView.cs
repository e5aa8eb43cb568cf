/*
 * Reads dbo.EMR_VisitView, one row per visit. To the visit's columns it adds patient name, number,
 * gender, birth date, ID and address columns; doctor, location, station and clinic type names; and
 * the main speciality's titles, code number and leave-day range. No member is a key, so LINQ to
 * SQL allows queries only.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_VisitView")]
    public partial class EMR_VisitView
    {
        [Column] public DateTime? DateOfBirth { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        /// <summary>
        /// FromLeaveDay and ToLeaveDay are nullable decimals with the same names as on
        /// EMR_Speciality, carried next to the visit's PrintLeaveLetter flag.
        /// </summary>
        [Column] public decimal? FromLeaveDay { get; set; }
        [Column] public decimal? ToLeaveDay { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string VisitType { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public DateTime? VisitOn { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string ServiceType { get; set; }
        [Column] public string ProcedureType { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public string Remark { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string LocationName { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string SpecialityTitle { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public bool? PrintLeaveLetter { get; set; }
        [Column] public string VisitRecordStatus { get; set; }
        [Column] public string Gender { get; set; }
        /// <summary>
        /// CreatedOn is non-nullable here, unlike DateOfBirth and VisitOn, so a NULL from the view
        /// makes materialization throw.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public string Sec_SpecialityID { get; set; }
        [Column] public string Ter_SpecialityID { get; set; }
        [Column] public string AddressNo { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string Building { get; set; }
        /// <summary>
        /// IDType and NationalID are both free text, and the mapping does not tie the format of one
        /// to the other.
        /// </summary>
        [Column] public string IDType { get; set; }
        [Column] public string NationalID { get; set; }
        [Column] public string Road { get; set; }
        [Column] public string State { get; set; }
        [Column] public string StationName { get; set; }
    }
}
