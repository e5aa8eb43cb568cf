using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientLetterView")]
    public partial class EMR_PatientLetterView
    {
        [Column] public string ApprovedByNRC { get; set; }
        [Column] public string ApprovedByAddress { get; set; }
        [Column] public string Gender { get; set; }
        [Column] public string CauseOfDeath { get; set; }
        [Column] public string NextOfKin { get; set; }
        [Column] public string Relationship { get; set; }
        [Column] public string Area { get; set; }
        [Column] public string AddressNo { get; set; }
        [Column] public string Lane { get; set; }
        [Column] public string Road { get; set; }
        [Column] public string DOB_YYYY { get; set; }
        [Column] public string FatherName { get; set; }
        [Column] public string Establishment { get; set; }
        [Column] public string isEdited { get; set; }
        [Column] public DateTime? CheckDate { get; set; }
        [Column] public DateTime? ReturnToWorkDate { get; set; }
        [Column] public DateTime? ExpectedBirthDate { get; set; }
        [Column] public DateTime? BeforeBirthFromDate { get; set; }
        [Column] public DateTime? BeforeBirthToDate { get; set; }
        [Column] public int? NoOfBaby { get; set; }
        [Column] public DateTime? ActualBirthDate { get; set; }
        [Column] public DateTime? AfterBirthFromDate { get; set; }
        [Column] public DateTime? AfterBirthToDate { get; set; }
        [Column] public string HSA2BirthType { get; set; }
        [Column] public DateTime? AdoptedDate { get; set; }
        [Column] public int? ChildAgeMonth { get; set; }
        [Column] public int? ChildAgeDay { get; set; }
        [Column] public DateTime? AdoptedFromDate { get; set; }
        [Column] public DateTime? AdoptedToDate { get; set; }
        [Column] public DateTime? WifeExpBirthDate { get; set; }
        [Column] public DateTime? WifeBirthDate { get; set; }
        [Column] public int? WifeNoOfBaby { get; set; }
        [Column] public DateTime? PaternityFromDate { get; set; }
        [Column] public DateTime? PaternityToDate { get; set; }
        [Column] public string ClinicDisablementPercentage { get; set; }
        [Column] public DateTime? ClinicConfirmDate { get; set; }
        [Column] public string HODisablementPercentage { get; set; }
        [Column] public DateTime? HOConfirmDate { get; set; }
        [Column] public string IsReferalFUType { get; set; }
        [Column] public string FromExpenseType { get; set; }
        [Column] public decimal? FromPatientExpense { get; set; }
        [Column] public string FromPatientTransport { get; set; }
        [Column] public decimal? FromHelperExpense { get; set; }
        [Column] public string FromHelperTransport { get; set; }
        [Column] public string ToExpenseType { get; set; }
        [Column] public decimal? ToPatientExpense { get; set; }
        [Column] public string ToPatientTransport { get; set; }
        [Column] public DateTime? EndDate { get; set; }
        [Column] public string MobileNo { get; set; }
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
        [Column] public DateTime CreatedOn { get; set; }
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
        [Column] public string ChkHSA1 { get; set; }
        [Column] public string EmployerCodeNo { get; set; }
        [Column] public string DurationDate { get; set; }
        [Column] public string StationName { get; set; }
        [Column] public int? SecondCheckHASTime { get; set; }
        [Column] public string ReferralStationID { get; set; }
        [Column] public string ReferralStationName { get; set; }
        [Column] public string StationID { get; set; }
        [Column] public string ClinicTypeID { get; set; }
    }
}
