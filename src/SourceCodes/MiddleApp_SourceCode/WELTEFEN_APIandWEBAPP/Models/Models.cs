/*
 * Plain data holders, nested inside Model and reached as Model.Name, carry mobile responses,
 * clinic invoice results, letter details, medical vouchers, reimbursement summaries,
 * fee-for-service OPD claims and contract lab cost claims. None of them has logic, so nothing here
 * checks formats, fills totals or keeps related fields in step. Composite shapes are built from
 * lists of other nested classes: a clinic holds invoice items, a voucher header holds voucher
 * details, a reimbursement header holds detail and monthly rows, and the two claim inputs each
 * join a header with its rows. Most fields are strings; the claim and voucher classes also use
 * numeric, date and bool types.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Web;

namespace BRARETRO.Models
{
    /// <summary>
    /// Model has no fields of its own and only groups the nested types, so an instance of it
    /// carries no data.
    /// </summary>
    public class Model
    {
        public Model()
        {
        }

        /// <summary>
        /// Both members are strings, so any structured payload has to be turned into text before it
        /// is placed here.
        /// </summary>
        public class ResponseToMobile
        {
            public string ResponseData { set; get; }
            /// <summary>
            /// This property is a plain string. It shares only its name with the nested
            /// ResponseInfo class below and does not use that class.
            /// </summary>
            public string ResponseInfo { set; get; }
        }

        /// <summary>
        /// Pairs a code with a message, both free text; this file defines no fixed set of codes.
        /// </summary>
        public class ResponseInfo
        {
            public string Code { get; set; }
            public string Message { get; set; }
        }
        #region clinc change
        /// <summary>
        /// One clinic with its invoice lines; every field except the list is text, taken as given.
        /// </summary>
        public class ClinicResult
        {
            public string ClinicID { get; set; }
            public string ClinicCode { get; set; }
            public string ClinicType { get; set; }
            public string ClinicName { get; set; }
            public string Address { get; set; }
            public string TownshipName { get; set; }
            public string CountryName { get; set; }
            public string Remark { get; set; }
            /// <summary>
            /// The property has the same name as its element type. Like every reference-typed
            /// auto-property here it starts as null, so it must be assigned before items are added.
            /// </summary>
            public List<InvoiceItemResult> InvoiceItemResult { get; set; }
        }
        /// <summary>
        /// Price, Qty and TotalCost are all strings, so nothing here multiplies price by quantity
        /// or checks the total. A row with price 2.5, quantity 4 and total 10 is consistent only
        /// because whoever fills it makes it so.
        /// </summary>
        public class InvoiceItemResult
        {
            public string InvoiceItemID { get; set; }
            public string ItemNo { get; set; }
            public string ItemName { get; set; }
            public string Price { get; set; }
            public string Qty { get; set; }
            public string UomLabel { get; set; }
            public string TotalCost { get; set; }
            public string Remarks { get; set; }
        }
        #endregion

        /// <summary>
        /// A summary row with room for both HSA1Type and HSA2Type, next to the letter number,
        /// speciality code, approval date, accident date and diagnosis.
        /// </summary>
        public class AllHSAResponseData
        {
            public string LetterNo { set; get; }
            public string LetterType { set; get; }
            public string SpecialityCodeNo { set; get; }
            public string ApprovedOn { set; get; }
            public string HSA1Type { set; get; }
            public string HSA2Type { set; get; }
            public string AccidentDate { set; get; }
            public string ProvisionalDiagnosis { set; get; }
        }

        /// <summary>
        /// Letter detail with approval data, doctor and station, patient identity and a treatment
        /// period, all held as text.
        /// </summary>
        public class HSA1ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            public string HSA1Type { set; get; }
            //Hospitalized and Self-treatment
            public string ChkHSA1 { set; get; }// True is Hospitalized, false is Self-treatment

            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }

            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientGender { set; get; }

            /// <summary>
            /// No date format is fixed here. Duration is stored beside FromDate and ToDate rather
            /// than derived from them, so the three agree only if the filler keeps them so.
            /// </summary>
            public string FromDate { set; get; }
            public string ToDate { set; get; }
            public string Duration { set; get; }
            public string AccidentDate { set; get; }
            public string ProvisionalDiagnosis { set; get; }  // can be null

            public string NeedRevisit { set; get; }  // can be null
            public string RevisitDate { set; get; }  // can be null
        }

        /// <summary>
        /// Covers two periods around a birth, each with its own from date, to date and day count.
        /// It also holds expected and actual birth dates and the number of babies, all as text.
        /// </summary>
        public class HSA2ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientGender { set; get; }
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string ExpectedBirthDate { set; get; }
            public string BeforeBirthFromDate { set; get; }
            public string BeforeBirthToDate { set; get; }
            public string BeforeBDuration_Day { set; get; }
            public string NoOfBaby { set; get; }
            public string ActualBirthDate { set; get; }
            public string AfterBirthFromDate { set; get; }
            public string AfterBirthToDate { set; get; }
            public string AfterBDuration_Day { set; get; }
            public string HSA2Type { set; get; }
            //Child Birth can be null
            //Miscarriage Birth can be null
            public string HSA2BirthType { set; get; }
        }
        /// <summary>
        /// Carries adoption dates, a from and to period with its day count, and the child's age and
        /// birth date. The patient, doctor and station fields are the same as in the other letter
        /// classes.
        /// </summary>
        public class HSA2AResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            //child adopt type is in 2A can chk if ChkHSA1 these are nullable, ifchkHsa1 = true, hospitalized and visitID is OPD visitID
            //if ChkHSA1 = false, its self-treatment and visitID is Refferal VisitID
            //here are in 2A
            public string ChkHSA1 { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientGender { set; get; }
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string AdoptedDate { set; get; }
            public string AdoptedFromDate { set; get; }
            public string AdoptedToDate { set; get; }
            public string AdoptDuration_Day { set; get; }
            /// <summary>
            /// The child's age is kept as two separate text parts, months and days, so a reader has
            /// to combine them to get one age.
            /// </summary>
            public string Child_Age_Month { set; get; }
            public string Child_Age_Day { set; get; }
            public string DoBofChild { set; get; }
        }
        /// <summary>
        /// Holds the wife's expected and actual birth dates and baby count, plus a from, to and
        /// day-count period. The patient and doctor fields repeat those of the other letter
        /// classes.
        /// </summary>
        public class HSA2BResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            public string ChkHSA1 { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientGender { set; get; }
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string WifeExpBirthDate { set; get; }
            public string WifeBirthDate { set; get; }
            public string WifeNoOfBaby { set; get; }
            public string PaternityFromDate { set; get; }
            public string PaternityToDate { set; get; }
            public string PaternityDuration_Day { set; get; }
        }

        /// <summary>
        /// Pairs the letter header and accident claim fields with visit fields. It names its number
        /// ReferenceNo rather than LetterNo and adds a Status.
        /// </summary>
        public class HSA3Data
        {
            public string LetterID { set; get; }
            public string ReferenceNo { set; get; }
            public string LetterTypeID { set; get; }
            public string Status { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            public string DateOfAccident { set; get; }
            public string ClaimantStatement { set; get; }
            public string ClaimantOn { set; get; }
            public string NatureOfInjury { set; get; }
            public string BriefClinicalFinding { set; get; }
            /// <summary>
            /// The percentage is stored twice, as a value in text and in words, in two fields that
            /// nothing here keeps equal.
            /// </summary>
            public string ClinicPercentage { set; get; }
            public string ClinicPercentageWord { set; get; }
            public string ClinicConfirmDate { set; get; }
            //From EmpVisit
            public string PatientNo { set; get; }
            public string EmployeeSSN { set; get; }
            public string EmployeeName { set; get; }
            public string Gender { set; get; }
            public string DateOfBirth { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string VisitDate { set; get; }
        }
        /// <summary>
        /// Adds date of birth, ID type and the date, time and cause of death to the shared patient
        /// and doctor fields. Date and time of death are separate strings.
        /// </summary>
        public class HSA4ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }
            public string ChkHSA1 { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientGender { set; get; }
            public string DateOfBirth { set; get; }
            public string IDType { set; get; }
            //SpecialityCodeNo
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string DateofDeath { set; get; }
            public string TimeofDeath { set; get; }
            public string CauseofDeath { set; get; }
        }


        /// <summary>
        /// A list row that holds a subset of KhaYa1ResponseData's fields: status, approval date,
        /// patient and employer, without the full detail.
        /// </summary>
        public class KhaYa1ListResponseData
        {
            public string LetterNo { set; get; }
            public string Status { set; get; }
            public string ApprovedOn { set; get; }
            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string EmployerSSN { set; get; }
            public string EmployerName { set; get; }
        }
        /// <summary>
        /// Full detail for one letter. It covers an identity split into several parts, address
        /// parts, employer, doctor, helper, diagnosis and a from and to route.
        /// </summary>
        public class KhaYa1ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string Status { set; get; }
            public string ApprovedOn { set; get; }
            public string ApprovalRemark { set; get; }

            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            /// <summary>
            /// Member names here mix camelCase and PascalCase. C# names are case-sensitive, so code
            /// reading these must use each spelling exactly.
            /// </summary>
            public string typeOfIdentityCard { set; get; }
            public string nrcStateCode { set; get; }
            public string nrcTspCode { set; get; }
            public string citizenShip { set; get; }
            public string nrcNumber { set; get; }
            public string otherNrc { set; get; }
            public string nationality { set; get; }
            public string passportNo { set; get; }
            public string PatientAddress { set; get; }
            public string AddHouseNo { set; get; }
            public string AddStreet { set; get; }
            public string AddTownship { set; get; }
            public string AddState { set; get; }

            public string EmployerSSN { set; get; }
            public string EmployerName { set; get; }
            public string EmployerAddress { set; get; }

            //Doctor
            //SpecialityCodeNo
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }


            /// <summary>
            /// IsNeedHelper is text, not a bool, and HelperName and HelperID are set or left null
            /// without anything tying them to it.
            /// </summary>
            public string IsNeedHelper { set; get; }
            public string HelperName { set; get; }
            public string HelperID { set; get; }

            //From OPD
            public string ProvisionalDiagnosis { set; get; }
            public string ClinicalFindings { set; get; }

            public string ReferralType { set; get; }
            public string ReferHospital { set; get; }

            /// <summary>
            /// The source and destination each have a city, a township code and a township name.
            /// The destination township members start lowercase (toTownshipCode), unlike
            /// FromTownshipCode.
            /// </summary>
            public string FromCity { set; get; }
            public string FromTownshipCode { set; get; }
            public string FromTownshipName { set; get; }

            public string toTownshipCode { set; get; }
            public string toTownshipName { set; get; }

            public string ToCity { set; get; }
        }
        /// <summary>
        /// Letter detail with its referral station. It has every field of Hsa9ResponseData except
        /// the ward pair that Hsa9ResponseData adds.
        /// </summary>
        public class Hsa6ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ReferalDate { set; get; }
            public string ApprovalRemark { set; get; }

            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientAddress { set; get; }

            //SpecialityCodeNo
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string ReferralStationID { set; get; }
            public string ReferralStationName { set; get; }

            public string ProvisionalDiagnosis { set; get; }
            public string ClinicalFindings { set; get; }

            /// <summary>
            /// These destination expense fields and EndDate use the same names as the to side of
            /// RequestKhaya1.
            /// </summary>
            public string ToExpenseType { set; get; }
            public string ToPatientExpense { set; get; }
            public string ToPatientTransport { set; get; }

            public string EndDate { set; get; }
        }
        /// <summary>
        /// Has the same fields as Hsa6ResponseData plus ReferralWardID and ReferralWardName, so
        /// code filling either class can share everything except the ward pair.
        /// </summary>
        public class Hsa9ResponseData
        {
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string LetterTypeID { set; get; }
            public string LetterTypeName { set; get; }
            public string ReferalDate { set; get; }
            public string ApprovalRemark { set; get; }

            public string PatientNo { set; get; }
            public string PerSSINo { set; get; }
            public string PatientName { set; get; }
            public string FatherName { set; get; }
            public string PatientNRC { set; get; }
            public string PatientAddress { set; get; }

            //SpecialityCodeNo
            public string SpecialityCodeNo { set; get; }
            public string SpecialityTitleMM { set; get; }
            public string DoctorName { set; get; }
            public string StationName { set; get; }
            public string ReferralStationID { set; get; }
            public string ReferralStationName { set; get; }
            public string ReferralWardID { set; get; }
            public string ReferralWardName { set; get; }

            public string ProvisionalDiagnosis { set; get; }
            public string ClinicalFindings { set; get; }

            public string ToExpenseType { set; get; }
            public string ToPatientExpense { set; get; }
            public string ToPatientTransport { set; get; }

            public string EndDate { set; get; }
        }
        /// <summary>
        /// A second accident-claim shape beside HSA3Data, with camelCase names and an added age.
        /// Because C# names are case-sensitive, referenceNo here and ReferenceNo there are
        /// different members.
        /// </summary>
        public class HSA3ResponseData
        {
            public string LetterID { set; get; }
            public string referenceNo { set; get; }

            public string employeeSSN { set; get; }
            public string employeeName { set; get; }
            public string gender { set; get; }
            public string dateOfBirth { set; get; }
            /// <summary>
            /// age is a string kept apart from dateOfBirth, and nothing here computes it from the
            /// birth date.
            /// </summary>
            public string age { set; get; }

            public string dateOfAccident { set; get; }
            public string claimantStatement { set; get; }
            public string dateOfclaimant { set; get; }
            public string natureOfInjury { set; get; }
            public string BriefClinicalFinding { set; get; }
        }

        //KhaYa 1 Request =====>>>
        public class RequestKhaya1
        {
            /// <summary>
            /// The request has a from side and a to side. The from side carries patient and helper
            /// expense and transport, and the to side carries patient expense and transport plus an
            /// end date. Helper costs have no to-side field.
            /// </summary>
            public string LetterID { set; get; }
            public string LetterNo { set; get; }
            public string FromExpenseType { set; get; }
            public string FromPatientExpense { set; get; }
            public string FromPatientTransport { set; get; }
            public string FromHelperExpense { set; get; }
            public string FromHelperTransport { set; get; }

            public string ToExpenseType { set; get; }
            public string ToPatientExpense { set; get; }
            public string ToPatientTransport { set; get; }
            public string EndDate { set; get; }
        }
        // <<<=====
        public class VisitResponseData
        {
            public string VisitNo { set; get; }   // OPDVisitNo, ReferralVisitNo
            /// <summary>
            /// The disease name is held twice, in DiseaseNameEng and DiseaseNameMM, next to its
            /// code and the hospital's name and phone.
            /// </summary>
            public string DiseaseCodeNo { set; get; }
            public string DiseaseNameEng { set; get; }
            public string DiseaseNameMM { set; get; }
            public string HospitalName { set; get; }
            public string HospitalPhone { set; get; }
        }

        //========================================================================
        // Medical Voucher
        public class MedicalVoucherHeader
        {
            /// <summary>
            /// The header totals are decimals set directly. Nothing sums the items list, and
            /// approveTotalAmount is a separate figure that nothing forces to equal totalAmount.
            /// </summary>
            public string id { set; get; }
            public string medicalClaimRequestId { set; get; }
            public string invoiceNo { set; get; }
            public decimal totalAmount { set; get; }
            public string active { set; get; }
            public decimal approveTotalAmount { set; get; }
            public string invoiceDate { set; get; }
            public string invoiceStatus { get; set; }
            /// <summary>
            /// Starts null until assigned. Each detail row carries medicalVoucherHeaderId as text,
            /// and nothing here checks that it matches id.
            /// </summary>
            public List<MedicalVoucherDetail> items { set; get; }
        }

        /// <summary>
        /// Unlike the header, price, quantity, cost and the approved figures are strings, so they
        /// must be parsed before any arithmetic. For example, "1500" and "3" have to be parsed
        /// before 4500 can be computed.
        /// </summary>
        public class MedicalVoucherDetail
        {
            public string id { set; get; }
            public string medicalVoucherHeaderId { set; get; }
            public string drugName { set; get; }
            public string price { set; get; }
            public string quantity { set; get; }
            public string cost { set; get; }
            public string active { set; get; }
            public string approvePrice { set; get; }
            public string approveCost { set; get; }
        }


        /// <summary>
        /// Query input made of a visit number and a from and to date, all text; nothing here
        /// requires fromDate to come before toDate.
        /// </summary>
        public class MedicalVoucherRequest
        {
            public string visitNo { set; get; }
            public string fromDate { set; get; }
            public string toDate { set; get; }
        }

        /// <summary>
        /// A voucher summary with a text total and a disease code. It is lighter than
        /// MedicalVoucherHeader and has no item list.
        /// </summary>
        public class MedicalVoucher
        {
            public string invoiceNo { set; get; }
            public string invoiceDate { set; get; }
            public string total { set; get; }
            public string diseasecode { set; get; }
        }


        //AIP Reimbursement ========================================================================

        public class AllReimbursementListData
        {
            /// <summary>
            /// One reimbursement list row; the amount and requested date are text.
            /// </summary>
            public string EnrollPaymentNo { set; get; }
            public string PaymentNoCode { set; get; }
            public string ClinicName { set; get; }
            public string ReimbursementType { set; get; }
            public string RequestedDate { set; get; }
            public string ReimbursementAmount { set; get; }
        }

        /// <summary>
        /// A header with clinic, budget year and rate fields as text, and two lists: payment rows
        /// and monthly enrolment rows. Both lists start null until they are set.
        /// </summary>
        public class ReimbursementHeaderData
        {
            public string EnrollPaymentNo { set; get; }
            public string ClinicCode { set; get; }
            public string ClinicName { set; get; }
            public string BudgetYear { set; get; }

            public string AIP { set; get; }
            /// <summary>
            /// Rate per person, yearly payment and percent payment are separate strings, and
            /// nothing here derives the yearly payment from the rate.
            /// </summary>
            public string ReimbursementRatePerPerson { set; get; }
            public string ReimbursementPaymentByYear { set; get; }
            public string SFPercentReimbursementPayment { set; get; }
            public string MedicalReimbursementType { set; get; }

            public List<ReimbursementDetailData> EnrollDetailData { set; get; }
            public List<ReimbursementMonthlyData> EnrollMonthlyData { set; get; }
        }

        public class ReimbursementDetailData
        {
            public string PaymentNoCode { set; get; }
            public string ReimbursementType { set; get; }
            public string ReimbursementAmount { set; get; }
            public string Status { set; get; }
            public string RequestedDate { set; get; }
        }
        /// <summary>
        /// RowNo is a string, so sorting by it compares text, and "10" sorts before "2".
        /// </summary>
        public class ReimbursementMonthlyData
        {
            public string RowNo { set; get; }
            public string EnrollMonthName { set; get; }
            public string EnrollinContract { set; get; }
            public string MonthlyEnroll { set; get; }
            public string TotalPatientNo { set; get; }
        }
        //Claim Fee For Service OPD ====================================================================

        // Input Input Data
        // feeForServiceOPDHeader
        // feeForServiceOPDDetailObjs
        public class FeeForServiceOPDinput
        {
            /// <summary>
            /// One claim submission: a single header plus its visit rows. Each row also carries its
            /// own lab lines, so lab data sits two levels below the header.
            /// </summary>
            public FeeForServiceOPD feeForServiceOPDHeader { get; set; }
            public List<FeeForServiceOPDDetailObj> feeForServiceOPDDetailObjs { get; set; }
        }

        // feeForServiceOPDHeader
        public class FeeForServiceOPD
        {
            /// <summary>
            /// requestDate and the period dates are DateTime, a value type, so when unset they hold
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime requestDate { set; get; }
            public string feeForServiceNo { set; get; }

            public string clinicId { set; get; }
            public string clinicCode { set; get; }
            public string hospitalclinicName { set; get; }
            public string townshipCode { set; get; }
            public string townshipName { set; get; }
            public string officeCode { set; get; }

            /// <summary>
            /// The header amounts are double while the row costs are decimal, so summed row costs
            /// must be converted before they can be compared with these.
            /// </summary>
            public double requestAmount { set; get; }
            public double approveAmount { set; get; }

            public DateTime FromDate { set; get; }
            public DateTime toDate { set; get; }

            public string paymentMethod { set; get; }
            public string accountHolderName { set; get; }
            public string accountNumber { set; get; }
            public string representativeName { set; get; }
        }
        // feeForServiceOPDDetailObjs
        public class FeeForServiceOPDDetailObj : FeeForServiceOPDDetail
        {
            /// <summary>
            /// Inherits every FeeForServiceOPDDetail field and adds the lab lines, so one object
            /// can be used wherever a FeeForServiceOPDDetail is expected.
            /// </summary>
            public List<FeeForServiceLabDetail> feeForServiceLabDetailList { set; get; }
        }

        // feeForServiceOPDDetailObjs
        public class FeeForServiceOPDDetail
        {
            /// <summary>
            /// visitDate is a DateTime and age is an int, so when missing they default to
            /// DateTime.MinValue and 0 instead of null.
            /// </summary>
            public DateTime visitDate { set; get; }
            public string InvoiceNo { set; get; }

            public string eessn { set; get; }
            public string PatientName { set; get; }
            public string gender { set; get; }
            public int age { set; get; }

            public string VisitType { set; get; }
            public string Establishment { set; get; }
            public string VisitNo { set; get; }
            public string DiagnosisNote { set; get; }

            public string ssbCode { set; get; }

            /// <summary>
            /// Each cost is its own decimal, and totalCost is stored next to them rather than
            /// computed. With OPDCost 5000, LabCost 3000 and the rest 0, totalCost is 8000 only if
            /// it was set that way.
            /// </summary>
            public decimal OPDCost { set; get; }
            public decimal ECGCost { set; get; }
            public decimal UCGCost { set; get; }
            public decimal USGCost { set; get; }
            public decimal LabCost { set; get; }
            public decimal XRayCost { set; get; }
            public decimal OGTTCost { set; get; }
            public decimal RBSCost { set; get; }
            public decimal OtherCost { set; get; }
            public decimal totalCost { set; get; }

            /// <summary>
            /// These flags are set to false explicitly, which is also the bool default, so an unset
            /// flag reads false either way.
            /// </summary>
            public bool opdvisit { set; get; } = false;
            public bool EI { set; get; } = false;
            public bool IM { set; get; } = false;
            public bool IV { set; get; } = false;
            public bool infusion { set; get; } = false;
            public bool Antibiotic { set; get; } = false;
            public bool drugs { set; get; } = false;
            public bool lab { set; get; } = false;
            public bool urgentCare { set; get; } = false;
            public bool nebulizer { set; get; } = false;
            public bool minorSurgery { set; get; } = false;
            public bool dressing { set; get; } = false;

            public bool hsa1 { set; get; } = false;
            public bool hsa2 { set; get; } = false;
            public bool refHplGov { set; get; } = false;
            public bool refHplPvt { set; get; } = false;
            public bool refSpGov { set; get; } = false;
            public bool refSpPvt { set; get; } = false;
            public bool medLeave { set; get; } = false;
            public bool pharmacy { set; get; } = false;
        }
        // feeForServiceLabDetailList
        public class FeeForServiceLabDetail
        {
            /// <summary>
            /// Carries its own InvoiceNo, like FeeForServiceOPDDetail, together with the group
            /// name, item name and a decimal cost.
            /// </summary>
            public string InvoiceNo { set; get; }
            public string ItemGroupName { set; get; }
            public string ItemName { set; get; }
            public decimal TotalCost { set; get; }
        }


        /// <summary>
        /// Bundles one request header with two flat lists, invoices and lab items, that sit side by
        /// side rather than nested. Each lab item carries its own invoiceNo.
        /// </summary>
        public class ContractLabCostInfoData
        {
            public ContractLabCostRequestInfo contractLabCostRequestInfo { set; get; }
            public List<OrderInvoiceInfo> orderInvoicedInfoList { set; get; }
            public List<LabItemInfoData> labItemInfoList { set; get; }
        }

        public class ContractLabCostRequestInfo
        {
            /// <summary>
            /// The dates are DateTime, but totalPatient and the request and approve amounts are
            /// strings, unlike the double amounts in FeeForServiceOPD.
            /// </summary>
            public DateTime requestDate { set; get; }
            public string LabClaimNo { set; get; }

            public string clinicId { set; get; }
            public string clinicCode { set; get; }
            public string hospitalClinicName { set; get; }
            public string townshipName { set; get; }
            public string townshipCode { set; get; }
            public string officeCode { set; get; }

            public string totalPatient { set; get; }
            public string requestAmount { set; get; }
            public string approveAmount { set; get; }

            public DateTime FromDate { set; get; }
            public DateTime toDate { set; get; }
            public string remark { set; get; }

            public string paymentMethod { set; get; }
            public string accountHolderName { set; get; }
            public string accountNumber { set; get; }
            public string representativeName { set; get; }
        }

        /// <summary>
        /// An invoice row with both totalCost and requestCost as text and both eessn and erssn;
        /// nothing is computed here.
        /// </summary>
        public class OrderInvoiceInfo
        {
            public DateTime visitDate { set; get; }
            public string InvoiceNo { set; get; }

            public string eessn { set; get; }
            public string PatientName { set; get; }
            public string Establishment { set; get; }
            public string VisitNo { set; get; }
            public string DiagnosisNote { set; get; }

            public string ward { set; get; }
            public string totalCost { set; get; }
            public string requestCost { set; get; }
            public string erssn { set; get; }
        }

        /// <summary>
        /// A lab item line with its invoiceNo, group, name, text cost and remark.
        /// </summary>
        public class LabItemInfoData
        {
            public string invoiceNo { set; get; }
            public string itemGroupName { set; get; }
            public string itemName { set; get; }
            public string totalCost { set; get; }
            public string remark { set; get; }
        }
    }
}
