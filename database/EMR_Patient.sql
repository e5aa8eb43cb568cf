-- EMR patients and clinical records: patients, their IDs and other names, visits, vital signs, complaints,
-- diagnoses, allergies, histories, physical exams, progress notes, doctor comments, recommendations, letters.
CREATE TABLE dbo.EMR_PatientDetail (
    PatientID nvarchar(50) NOT NULL PRIMARY KEY,
    NameMyanmar nvarchar(200) NULL,
    AddressNo nvarchar(50) NULL,
    Building nvarchar(max) NULL,
    Lane nvarchar(max) NULL,
    City nvarchar(max) NULL,
    Country nvarchar(max) NULL,
    NationalID nvarchar(50) NULL,
    Nationality nvarchar(max) NULL,
    Religion nvarchar(max) NULL,
    Occupation nvarchar(max) NULL,
    PerSSINo nvarchar(50) NULL,
    PatientNo nvarchar(50) NULL,
    MRDType nvarchar(50) NULL,
    FirstName nvarchar(max) NULL,
    MiddleName nvarchar(max) NULL,
    LastName nvarchar(max) NULL,
    Guardian nvarchar(max) NULL,
    Gender nvarchar(max) NULL,
    DateOfBirth datetime NULL,
    IsDOBApproximate bit NULL,
    BuddhistDate bit NULL,
    DOB_DD nvarchar(max) NULL,
    DOB_MM nvarchar(max) NULL,
    DOB_YYYY nvarchar(max) NULL,
    IsVIP bit NULL,
    VIPPatientType nvarchar(50) NULL,
    IsAnonymous bit NULL,
    Tilte nvarchar(max) NULL,
    BloodGroup nvarchar(max) NULL,
    IDType nvarchar(50) NULL,
    PreferredLanguage nvarchar(max) NULL,
    InterpreterRequired bit NULL,
    PatientType nvarchar(50) NULL,
    IsRetire bit NULL,
    Road nvarchar(max) NULL,
    Area nvarchar(max) NULL,
    District nvarchar(max) NULL,
    DistrictEdit bit NULL,
    State nvarchar(max) NULL,
    ZipCode nvarchar(50) NULL,
    ResidentailPhone nvarchar(max) NULL,
    MobileNo nvarchar(50) NULL,
    Email nvarchar(max) NULL,
    ReceivedHostpitalNews nvarchar(max) NULL,
    InsuranceID nvarchar(50) NULL,
    RegistrationOn datetime NULL,
    RegisterBy nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    RegisterationStatus nvarchar(50) NULL,
    FatherName nvarchar(max) NULL,
    Establishment nvarchar(max) NULL,
    EstablishmentAddress nvarchar(max) NULL,
    EmployerPhoneNo nvarchar(50) NULL,
    EmployerCodeNo nvarchar(50) NULL,
    PatientName nvarchar(max) NULL,
    ProfileURL nvarchar(500) NULL,
    AciveFrom datetime NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Patient_ID (
    PatientIdentifierID nvarchar(50) NOT NULL PRIMARY KEY,
    PatientID nvarchar(50) NULL,
    IDNo nvarchar(50) NULL,
    IDtype nvarchar(max) NULL,
    ActiveFrom datetime NULL,
    ActiveTo datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Visit (
    VisitID nvarchar(50) NOT NULL PRIMARY KEY,
    IsEnroll nvarchar(max) NULL,
    VisitNo nvarchar(50) NULL,
    PatientID nvarchar(50) NULL,
    Remark nvarchar(max) NULL,
    Status nvarchar(50) NULL,
    VisitOn datetime NULL,
    LocationID nvarchar(50) NULL,
    DoctorID nvarchar(50) NULL,
    SpecialityID nvarchar(50) NULL,
    Sec_SpecialityID nvarchar(50) NULL,
    Ter_SpecialityID nvarchar(50) NULL,
    PrintLeaveLetter bit NULL,
    VisitType nvarchar(50) NULL,
    ServiceType nvarchar(50) NULL,
    ProcedureType nvarchar(50) NULL,
    VisitRecordStatus nvarchar(50) NULL,
    OGVisitCount int NULL,
    FollowUpVisitNo nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_VitalSign (
    VitalSignID nvarchar(50) NOT NULL PRIMARY KEY,
    VisitID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    Weight nvarchar(max) NULL,
    Height nvarchar(max) NULL,
    BMI nvarchar(max) NULL,
    BSA nvarchar(max) NULL,
    Temperature nvarchar(max) NULL,
    Pulse nvarchar(max) NULL,
    Respiratory nvarchar(max) NULL,
    Systolic nvarchar(max) NULL,
    Diastolic nvarchar(max) NULL,
    Waist nvarchar(max) NULL,
    Oxygen nvarchar(max) NULL,
    Pain nvarchar(max) NULL,
    ShortIndex nvarchar(max) NULL,
    MeanArterialPressure nvarchar(max) NULL,
    PulsePressure nvarchar(max) NULL,
    TypeID nvarchar(50) NULL,
    Height_ft nvarchar(max) NULL,
    Height_inches nvarchar(max) NULL,
    VitalSignOn datetime NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_LetterType (
    LetterTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    LetterTypeName nvarchar(max) NULL,
    LetterTitle nvarchar(max) NULL,
    LetterBody nvarchar(max) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_PatientLetter (
    LetterID nvarchar(50) NOT NULL PRIMARY KEY,
    VisitiID nvarchar(50) NULL,
    LetterTypeID nvarchar(50) NULL,
    Title nvarchar(max) NULL,
    ApprovalRemark nvarchar(max) NULL,
    ApprovedByID nvarchar(50) NULL,
    ApprovedOn datetime NULL,
    Body nvarchar(max) NULL,
    IsReferalFollowup bit NULL,
    IsReferalFUType nvarchar(50) NULL,
    ToExpenseType nvarchar(50) NULL,
    ToPatientExpense decimal(18,2) NULL,
    ToPatientTransport nvarchar(max) NULL,
    EndDate datetime NULL,
    Status nvarchar(50) NULL,
    DurationDate nvarchar(max) NULL,
    CheckRevisit bit NULL,
    CheckRevisitNo bit NULL,
    LetterOn datetime NULL,
    IsNeedHelper bit NULL,
    HelperName nvarchar(max) NULL,
    HelperID nvarchar(50) NULL,
    CauseOfDeath nvarchar(max) NULL,
    NextOfKin nvarchar(max) NULL,
    Relationship nvarchar(max) NULL,
    ReferralStationID nvarchar(50) NULL,
    Ward_HSA6_ID nvarchar(50) NULL,
    HSA2BirthType nvarchar(50) NULL,
    HSA1Type nvarchar(50) NULL,
    ProvisionalDiagnosis nvarchar(max) NULL,
    ClinicalFindings nvarchar(max) NULL,
    FromDate datetime NULL,
    ToDate datetime NULL,
    CheckDate datetime NULL,
    ReturnToWorkDate datetime NULL,
    HSA2Type nvarchar(50) NULL,
    ExpectedBirthDate datetime NULL,
    BeforeBirthFromDate datetime NULL,
    BeforeBirthToDate datetime NULL,
    ActualBirthDate datetime NULL,
    AccidentDate datetime NULL,
    RevisitDate datetime NULL,
    NoOfBaby int NULL,
    AfterBirthFromDate datetime NULL,
    AfterBirthToDate datetime NULL,
    AdoptedDate datetime NULL,
    ChildAgeMonth int NULL,
    ChildAgeDay int NULL,
    AdoptedFromDate datetime NULL,
    AdoptedToDate datetime NULL,
    WifeExpBirthDate datetime NULL,
    WifeBirthDate datetime NULL,
    WifeNoOfBaby int NULL,
    PaternityFromDate datetime NULL,
    PaternityToDate datetime NULL,
    ChkHSA1 nvarchar(max) NULL,
    isEdited nvarchar(max) NULL,
    LetterNo nvarchar(50) NULL,
    APPConfigID nvarchar(50) NULL,
    ApprovedNeedText nvarchar(max) NULL,
    NeedApproved bit NULL,
    ApprovedStatus nvarchar(50) NULL,
    SecondCheckHASTime int NULL,
    FromExpenseType nvarchar(50) NULL,
    FromPatientExpense decimal(18,2) NULL,
    FromPatientTransport nvarchar(max) NULL,
    FromHelperExpense decimal(18,2) NULL,
    FromHelperTransport nvarchar(max) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Active bit NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ClinicDisablementPercentage nvarchar(50) NULL,
    ClinicConfirmDate datetime NULL,
    HODisablementPercentage nvarchar(50) NULL,
    HOConfirmDate datetime NULL
)
GO
CREATE TABLE dbo.EMR_Allergy (
    AllegriesID nvarchar(50) NOT NULL PRIMARY KEY,
    NoteOn datetime NULL,
    Allergies nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    AllergyTypeID nvarchar(50) NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Complaint (
    ComplaintID nvarchar(50) NOT NULL PRIMARY KEY,
    ComplaintDescription nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    ComplaintOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Diagnosis (
    DiagnosisID nvarchar(50) NOT NULL PRIMARY KEY,
    VisitID nvarchar(50) NULL,
    DiagnosisNote nvarchar(max) NULL,
    NoteOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_DocComment (
    CommentID nvarchar(50) NOT NULL PRIMARY KEY,
    Commnet nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    CommentOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_FamilyHistory (
    FamilyHistoryID nvarchar(50) NOT NULL PRIMARY KEY,
    NoteOn datetime NULL,
    FamilyHistory nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_PastMedicalHistory (
    MedicalHistoryID nvarchar(50) NOT NULL PRIMARY KEY,
    MedicalHistory nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    NoteOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Patient_OtherName (
    PatientOtherNameID nvarchar(50) NOT NULL PRIMARY KEY,
    PatientID nvarchar(50) NULL,
    AliasType nvarchar(50) NULL,
    FirstName nvarchar(max) NULL,
    MiddleName nvarchar(max) NULL,
    LastName nvarchar(max) NULL,
    Title nvarchar(max) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_PhysicalExam (
    PhysicalExamID nvarchar(50) NOT NULL PRIMARY KEY,
    ExamDescription nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    ExamOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_ProgressNote (
    ProgressID nvarchar(50) NOT NULL PRIMARY KEY,
    Progress nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    ProgressOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Recommendation (
    RecommendationID nvarchar(50) NOT NULL PRIMARY KEY,
    ParentRecordID nvarchar(50) NULL,
    SecondaryItemID nvarchar(50) NULL,
    ParentType nvarchar(50) NULL,
    SecondaryType nvarchar(50) NULL,
    ItemUnitID nvarchar(50) NULL,
    Level nvarchar(max) NULL,
    RecommendationInfo nvarchar(max) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_SocialHistory (
    SocialHistoryID nvarchar(50) NOT NULL PRIMARY KEY,
    SocialHistory nvarchar(max) NULL,
    VisitID nvarchar(50) NULL,
    NoteOn datetime NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_MedicalRecordHistory (
    HistoryID nvarchar(50) NOT NULL PRIMARY KEY,
    HistoryDescription nvarchar(max) NOT NULL,
    HistoryType int NOT NULL,
    Active bit NOT NULL,
    CreatedBy nvarchar(50) NOT NULL,
    CreatedOn datetime NOT NULL,
    ModifiedBy nvarchar(50) NOT NULL,
    ModifiedOn datetime NOT NULL
)
GO
CREATE VIEW dbo.EMR_ComplaintView AS
SELECT x.ComplaintID, x.VisitID, v.VisitNo, x.ComplaintOn, x.ComplaintDescription, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Complaint x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_DiagnosisView AS
SELECT x.DiagnosisID, x.VisitID, v.VisitNo, x.NoteOn, x.DiagnosisNote, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Diagnosis x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_DocCommentView AS
SELECT x.CommentID, x.VisitID, v.VisitNo, x.CommentOn, x.Commnet, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_DocComment x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_FamilyHistoryView AS
SELECT x.FamilyHistoryID, x.VisitID, v.VisitNo, x.NoteOn, x.FamilyHistory, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_FamilyHistory x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_PastMedicalHistoryView AS
SELECT x.MedicalHistoryID, x.VisitID, v.VisitNo, x.NoteOn, x.MedicalHistory, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_PastMedicalHistory x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_PhysicalExamView AS
SELECT x.PhysicalExamID, x.VisitID, v.VisitNo, x.ExamOn, x.ExamDescription, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_PhysicalExam x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_ProgressNoteView AS
SELECT x.ProgressID, x.VisitID, v.VisitNo, x.ProgressOn, x.Progress, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_ProgressNote x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_SocialHistoryView AS
SELECT x.SocialHistoryID, x.VisitID, v.VisitNo, x.NoteOn, x.SocialHistory, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_SocialHistory x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_AllergyView AS
SELECT x.AllegriesID, x.VisitID, v.VisitNo, x.NoteOn, x.AllergyTypeID, t.AllergyTypeName, x.Allergies, x.Active, x.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.EMR_Allergy x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.EMR_AllergyType t ON t.AllergyTypeID = x.AllergyTypeID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_Patient_OtherNameView AS
SELECT x.PatientOtherNameID, x.PatientID, p.PatientNo, p.PatientName, x.AliasType, x.Title, x.FirstName, x.MiddleName, x.LastName,
       x.Active, x.CreatedOn
FROM dbo.EMR_Patient_OtherName x
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = x.PatientID
GO
CREATE VIEW dbo.EMR_RecommendationView AS
SELECT x.RecommendationID, x.ParentRecordID, x.ParentType, t.AllergyTypeName, x.SecondaryItemID, x.SecondaryType, i.ItemName,
       g.itemGroupType, m.UomLabel, x.Level, x.RecommendationInfo, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Recommendation x
LEFT JOIN dbo.EMR_AllergyType t ON t.AllergyTypeID = x.ParentRecordID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = x.SecondaryItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM m ON m.ItemUOMID = x.ItemUnitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
CREATE VIEW dbo.EMR_PatientDetailView AS
SELECT p.*, i.InsuranceName, u.UserCode AS CreatedByCode, na.NationalityName
FROM dbo.EMR_PatientDetail p
LEFT JOIN dbo.Mst_Nationality na ON na.NationalityID = p.Nationality
LEFT JOIN dbo.EMR_Insurance i ON i.InsuranceID = p.InsuranceID
LEFT JOIN dbo.SysUser u ON u.UserID = p.CreatedBy
GO
CREATE VIEW dbo.EMR_Patient_IDView AS
SELECT x.PatientIdentifierID, x.PatientID, p.PatientNo, p.PatientName, x.IDNo, x.IDtype, x.ActiveFrom, x.ActiveTo, x.Active, x.CreatedOn
FROM dbo.EMR_Patient_ID x
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = x.PatientID
GO
CREATE VIEW dbo.EMR_VisitView AS
SELECT v.VisitID, v.VisitNo, v.VisitOn, v.VisitType, v.ServiceType, v.ProcedureType, v.Remark, v.Status, v.VisitRecordStatus,
       v.PatientID, p.PatientNo, p.PerSSINo, p.PatientName, p.FirstName, p.Gender, p.DateOfBirth, v.LocationID, l.LocationName,
       sl.StationID, v.PrintLeaveLetter, ct.ClinicTypeName, d.DoctorName, sp.SpecialityTitle,
       sp.SpecialityTitleMM, sp.SpecialityCodeNo, sp.FromLeaveDay, sp.ToLeaveDay, v.SpecialityID, v.Sec_SpecialityID,
       v.Ter_SpecialityID, p.AddressNo, p.Area, p.Building, p.IDType, p.NationalID, p.Road, p.State, s.StationName,
       v.Active, v.CreatedOn
FROM dbo.EMR_Visit v
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = v.LocationID
LEFT JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
GO
CREATE VIEW dbo.EMR_VisitForAllDataView AS
SELECT v.VisitID, v.VisitNo, v.VisitOn, v.VisitType, v.VisitRecordStatus, v.LocationID, v.PatientID, p.PatientNo, p.PerSSINo,
       p.PatientName, p.FirstName, p.Gender, p.DateOfBirth, p.Road, p.Area, p.State, p.Building, p.MobileNo, p.IsRetire, p.ProfileURL,
       d.DoctorName, d.DoctorNo, d.EmergencyContact, o.OrderID, i.InvoiceID, i.InvoiceNo, i.InvoiceDate, i.Status AS InvoiceStatus,
       v.SpecialityID, sp.SpecialityTitle, sp.SpecialityCodeNo, v.Sec_SpecialityID, sp2.SpecialityTitle AS Sec_SpecialityTitle,
       sp2.SpecialityCodeNo AS Sec_SpecialityCodeNo, v.Ter_SpecialityID, sp3.SpecialityTitle AS Ter_SpecialityTitle,
       sp3.SpecialityCodeNo AS Ter_SpecialityCodeNo, v.Active, v.CreatedOn
FROM dbo.EMR_Visit v
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
LEFT JOIN dbo.EMR_Order o ON o.ReferenceID = v.VisitID AND o.Active = 1
LEFT JOIN dbo.EMR_Invoice i ON i.VisitID = v.VisitID AND i.Active = 1
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.EMR_Speciality sp2 ON sp2.SpecialityID = v.Sec_SpecialityID
LEFT JOIN dbo.EMR_Speciality sp3 ON sp3.SpecialityID = v.Ter_SpecialityID
GO
CREATE VIEW dbo.EMR_VitalSignView AS
SELECT x.VitalSignID, x.VisitID, v.VisitNo, v.VisitType, v.Status AS VisitStatus, v.LocationID, p.PatientNo, p.PerSSINo,
       p.PatientName, p.FirstName, p.DateOfBirth, x.VitalSignOn, x.Weight, x.Height, x.BMI, x.BSA, x.Temperature, x.Pulse,
       x.Respiratory, x.Systolic, x.Diastolic, x.Waist, x.Oxygen, x.Pain, x.ShortIndex, x.MeanArterialPressure, x.PulsePressure,
       x.Status, x.Active, x.CreatedOn
FROM dbo.EMR_VitalSign x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
GO
CREATE VIEW dbo.EMR_VitalSignForAllDataView AS
SELECT x.*, v.VisitNo, p.PatientNo, p.PatientName
FROM dbo.EMR_VitalSign x
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
GO
CREATE VIEW dbo.EMR_LetterTypeView AS
SELECT t.LetterTypeID, t.LetterTypeName, t.LetterTitle, t.LetterBody, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_LetterType t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_PatientLetterView AS
SELECT x.*, t.LetterTypeName, v.VisitNo, v.LocationID, v.PatientID, v.SpecialityID, p.PatientNo, p.PerSSINo, p.PatientName,
       p.FirstName, p.Gender, p.FatherName, p.AddressNo, p.Lane, p.Road, p.Area, p.DOB_YYYY, p.Establishment, p.EmployerCodeNo,
       p.MobileNo, sp.SpecialityCodeNo, sp.SpecialityTitleMM, d.DoctorName, s.StationName, ct.ClinicTypeName,
       rs.StationName AS ReferralStationName, rs.StationCode AS ReferalStationCode, l.LocationName,
       cu.UserCode AS CreatedByCode, au.UserCode AS ApprovedByCode,
       au.UserName AS ApprovedByName, au.NRC AS ApprovedByNRC, au.Address AS ApprovedByAddress, sl.StationID,
       s.ClinicType AS ClinicTypeID
FROM dbo.EMR_PatientLetter x
LEFT JOIN dbo.EMR_LetterType t ON t.LetterTypeID = x.LetterTypeID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = x.VisitiID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = v.PatientID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
LEFT JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
LEFT JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
LEFT JOIN dbo.EMR_Station rs ON rs.StationID = x.ReferralStationID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = v.LocationID
LEFT JOIN dbo.SysUser cu ON cu.UserID = x.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = x.ApprovedByID
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit @startdate date, @enddate date AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND CAST(v.VisitOn AS date) BETWEEN @startdate AND @enddate
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit_By_Status @startdate date, @enddate date, @VisitStatus nvarchar(50) AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
WHERE v.Active = 1 AND v.Status = @VisitStatus AND CAST(v.VisitOn AS date) BETWEEN @startdate AND @enddate
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_Visit_By_StationDetail @startdate date, @enddate date, @VisitStatus nvarchar(50), @ClinicID nvarchar(50) AS
SELECT CAST(v.VisitOn AS date) AS VisitOn, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
WHERE v.Active = 1 AND sl.StationID = @ClinicID AND (@VisitStatus = 'All' OR v.Status = @VisitStatus)
      AND CAST(v.VisitOn AS date) BETWEEN @startdate AND @enddate
GROUP BY CAST(v.VisitOn AS date)
GO
CREATE PROCEDURE dbo.Daily_Patient_VisitByStation @startdate date, @enddate date, @StationID nvarchar(100) AS
SELECT v.VisitType, COUNT(*) AS VisitCount
FROM dbo.EMR_Visit v
JOIN dbo.EMR_StationLocation sl ON sl.LocationID = v.LocationID AND sl.Active = 1
WHERE v.Active = 1 AND sl.StationID = @StationID AND CAST(v.VisitOn AS date) BETWEEN @startdate AND @enddate
GROUP BY v.VisitType
GO
