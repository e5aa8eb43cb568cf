using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientLetterView")]
    public partial class EMR_PatientLetterView
    {
        [Column] public DateTime? LetterOn { get; set; }
        [Column] public string ClinicTypeName { get; set; }
        [Column] public string LetterID { get; set; }
        [Column] public bool? Active { get; set; }
        [Column] public string Body { get; set; }
        [Column] public string VisitiID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string LetterTypeID { get; set; }
        [Column] public string LetterTypeName { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string CreatedByCode { get; set; }
        [Column] public string ApprovedByCode { get; set; }
        [Column] public string VisitNo { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public DateTime? CreatedOn { get; set; }
        [Column] public string LocationID { get; set; }
        [Column] public string HSA2Type { get; set; }
        [Column] public DateTime? FromDate { get; set; }
        [Column] public string LetterNo { get; set; }
        [Column] public string ApprovalRemark { get; set; }
        [Column] public string PatientNo { get; set; }
        [Column] public string PatientName { get; set; }
        [Column] public string SpecialityCodeNo { get; set; }
        [Column] public string SpecialityTitleMM { get; set; }
        [Column] public string DoctorName { get; set; }
        [Column] public string HelperName { get; set; }
        [Column] public bool? IsNeedHelper { get; set; }
        [Column] public string HelperID { get; set; }
        [Column] public string ApprovedByName { get; set; }
        [Column] public string PerSSINo { get; set; }
        [Column] public bool? NeedApproved { get; set; }
        [Column] public string ApprovedStatus { get; set; }
        [Column] public string ApprovedByID { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string HSA1Type { get; set; }
        [Column] public bool? IsReferalFollowup { get; set; }
        [Column] public string PatientID { get; set; }
        [Column] public string SpecialityID { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        [Column] public bool? ChkHSA1 { get; set; }
        [Column] public string EmployerCodeNo { get; set; }
        [Column] public DateTime? DurationDate { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public string SecondCheckHASTime { get; set; }
        [Column] public string ReferralStationID { get; set; }
    }
}
