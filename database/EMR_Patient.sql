-- EMR patients and clinical records: patients, their IDs and other names, visits, vital signs, complaints,
-- diagnoses, allergies, histories, physical exams, progress notes, doctor comments, recommendations, letters.
CREATE TABLE dbo.EMR_PatientDetail (
    PatientID nvarchar(50) NOT NULL PRIMARY KEY,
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
    DateOfBirth nvarchar(max) NULL,
    IsDOBApproximate bit NULL,
    BuddhistDate datetime NULL,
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
    InterpreterRequired nvarchar(max) NULL,
    PatientType nvarchar(50) NULL,
    IsRetire bit NULL,
    Road nvarchar(max) NULL,
    Area nvarchar(max) NULL,
    District nvarchar(max) NULL,
    DistrictEdit nvarchar(max) NULL,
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
    AciveFrom nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.EMR_Visit (
    VisitID nvarchar(50) NOT NULL PRIMARY KEY,
    IsEnroll bit NULL,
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
    VisitType nvarchar(50) NULL,
    ServiceType nvarchar(50) NULL,
    ProcedureType nvarchar(50) NULL,
    VisitRecordStatus nvarchar(50) NULL,
    OGVisitCount nvarchar(max) NULL,
    FollowUpVisitNo nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    Active bit NULL,
    ModifiedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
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
       i.ItemGroupType AS itemGroupType, m.UomLabel, x.Level, x.RecommendationInfo, x.Active, x.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Recommendation x
LEFT JOIN dbo.EMR_AllergyType t ON t.AllergyTypeID = x.ParentRecordID
LEFT JOIN dbo.Mst_Item i ON i.ItemID = x.SecondaryItemID
LEFT JOIN dbo.EMR_ItemUOM m ON m.ItemUOMID = x.ItemUnitID
LEFT JOIN dbo.SysUser u ON u.UserID = x.CreatedBy
GO
