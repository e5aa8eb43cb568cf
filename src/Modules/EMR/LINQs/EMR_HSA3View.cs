/*
 * Query-only mapping of dbo.EMR_HSA3View, read through LINQ to SQL with no primary key member, so
 * rows cannot be written back through it. Each row carries patient and visit columns, a letter
 * number, and a clinic and an HO assessment, each with its own percentage, word form, disablement
 * type and confirm date. Approval columns come last.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_HSA3View")]
    public partial class EMR_HSA3View
    {
        [Column] public bool? Active { get; set; }
        [Column] public string ApprovalRemark { get; set; }
        [Column] public string ApprovedByCode { get; set; }
        [Column] public string ApprovedByName { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string BriefClinicalFinding { get; set; }
        [Column] public string ClaimantStatement { get; set; }
        [Column] public DateTime? ClinicConfirmDate { get; set; }
        /// <summary>
        /// ClinicPercentage and HOPercentage are nullable int, so they hold no fractions. The word
        /// columns are separate strings that the mapping does not derive from them.
        /// </summary>
        [Column] public int? ClinicPercentage { get; set; }
        [Column] public string ClinicPercentageWord { get; set; }
        [Column] public string CreatedByCode { get; set; }
        /// <summary>
        /// CreatedOn is the only non-nullable property here. LINQ to SQL throws when it reads a row
        /// where this column is NULL.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        /// <summary>
        /// The date of birth arrives as three separate strings, so comparing or sorting by it needs
        /// them combined first.
        /// </summary>
        [Column] public string DOB_DD { get; set; }
        [Column] public string DOB_MM { get; set; }
        [Column] public string DOB_YYYY { get; set; }
        [Column] public DateTime? DateofAccident { get; set; }
        [Column] public string DisablementTypeClinic { get; set; }
        [Column] public string DisablementTypeHO { get; set; }
        [Column] public string Gender { get; set; }
        [Column] public DateTime? HOConfirmDate { get; set; }
        [Column] public int? HOPercentage { get; set; }
        [Column] public string HOPercentageWord { get; set; }
        [Column] public string LetterID { get; set; }
        [Column] public string LetterNo { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string NatureofInjury { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public DateTime? StatementOn { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string VisitID { get; set; }
        [Column] public string VisitNo { get; set; }
    }
}
