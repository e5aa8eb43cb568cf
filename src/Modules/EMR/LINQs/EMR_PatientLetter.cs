/*
 * Maps rows of table dbo.EMR_PatientLetter for LINQ to SQL, keyed by LetterID. One wide row can
 * hold every kind of letter: title and body, an approval workflow, expense and transport amounts,
 * and many optional date ranges for leave, birth, adoption, paternity, accident and revisit cases.
 * Most columns are therefore nullable, and a row may leave empty the ones it does not use.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_PatientLetter")]
    public partial class EMR_PatientLetter
    {
        [Column] public string CreatedBy { get; set; }
        /// <summary>
        /// Non-nullable, unlike the other dates here. A new object starts at DateTime.MinValue, so
        /// CreatedOn must be assigned before insert to store a meaningful date.
        /// </summary>
        [Column] public DateTime CreatedOn { get; set; }
        [Column] public bool? Active { get; set; }
        /// <summary>
        /// Primary key, declared after other columns; member order does not matter to LINQ to SQL.
        /// The value must be set before insert because it is not marked as database-generated.
        /// </summary>
        [Column(IsPrimaryKey = true)] public string LetterID { get; set; }
        [Column] public string LastAction { get; set; }
        [Column] public string ModifiedBy { get; set; }
        [Column] public DateTime? ModifiedOn { get; set; }
        /// <summary>
        /// The property name is the column name, so VisitiID and isEdited keep this spelling to
        /// match their columns.
        /// </summary>
        [Column] public string VisitiID { get; set; }
        [Column] public string LetterTypeID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string ApprovalRemark { get; set; }
        [Column] public string ApprovedByID { get; set; }
        [Column] public DateTime? ApprovedOn { get; set; }
        [Column] public string Body { get; set; }
        [Column] public bool? IsReferalFollowup { get; set; }
        [Column] public string IsReferalFUType { get; set; }
        /// <summary>
        /// ToExpenseType, ToPatientExpense and ToPatientTransport pair with the From* columns at
        /// the end of the class. Each side is stored separately, and nothing here totals them.
        /// </summary>
        [Column] public string ToExpenseType { get; set; }
        [Column] public decimal? ToPatientExpense { get; set; }
        [Column] public string ToPatientTransport { get; set; }
        [Column] public DateTime? EndDate { get; set; }
        [Column] public string Status { get; set; }
        [Column] public string DurationDate { get; set; }
        [Column] public bool? CheckRevisit { get; set; }
        [Column] public bool? CheckRevisitNo { get; set; }
        [Column] public DateTime? LetterOn { get; set; }
        [Column] public bool? IsNeedHelper { get; set; }
        [Column] public string HelperName { get; set; }
        [Column] public string HelperID { get; set; }
        [Column] public string CauseOfDeath { get; set; }
        [Column] public string NextOfKin { get; set; }
        [Column] public string Relationship { get; set; }
        [Column] public string ReferralStationID { get; set; }
        [Column] public string Ward_HSA6_ID { get; set; }
        [Column] public string HSA2BirthType { get; set; }
        [Column] public string HSA1Type { get; set; }
        [Column] public string ProvisionalDiagnosis { get; set; }
        [Column] public string ClinicalFindings { get; set; }
        /// <summary>
        /// FromDate/ToDate and the later paired from and to dates are independent nullable columns.
        /// This class does not check that a from date comes before its to date.
        /// </summary>
        [Column] public DateTime? FromDate { get; set; }
        [Column] public DateTime? ToDate { get; set; }
        [Column] public DateTime? CheckDate { get; set; }
        [Column] public DateTime? ReturnToWorkDate { get; set; }
        [Column] public string HSA2Type { get; set; }
        [Column] public DateTime? ExpectedBirthDate { get; set; }
        [Column] public DateTime? BeforeBirthFromDate { get; set; }
        [Column] public DateTime? BeforeBirthToDate { get; set; }
        [Column] public DateTime? ActualBirthDate { get; set; }
        [Column] public DateTime? AccidentDate { get; set; }
        [Column] public DateTime? RevisitDate { get; set; }
        [Column] public int? NoOfBaby { get; set; }
        [Column] public DateTime? AfterBirthFromDate { get; set; }
        [Column] public DateTime? AfterBirthToDate { get; set; }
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
        [Column] public string ChkHSA1 { get; set; }
        /// <summary>
        /// isEdited and ChkHSA1 are strings rather than flags, so they hold whatever text is
        /// written to them.
        /// </summary>
        [Column] public string isEdited { get; set; }
        [Column] public string LetterNo { get; set; }
        [Column] public string APPConfigID { get; set; }
        [Column] public string ApprovedNeedText { get; set; }
        /// <summary>
        /// NeedApproved, ApprovedStatus, ApprovedByID, ApprovedOn and ApprovalRemark are separate
        /// columns; the class does not keep them consistent with each other.
        /// </summary>
        [Column] public bool? NeedApproved { get; set; }
        [Column] public string ApprovedStatus { get; set; }
        [Column] public int? SecondCheckHASTime { get; set; }
        [Column] public string FromExpenseType { get; set; }
        [Column] public decimal? FromPatientExpense { get; set; }
        [Column] public string FromPatientTransport { get; set; }
        [Column] public decimal? FromHelperExpense { get; set; }
        [Column] public string FromHelperTransport { get; set; }
    }
}
