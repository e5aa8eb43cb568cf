-- Master data shared by Master, EMR and Zalmefen: one table each, the union of their columns.
CREATE TABLE dbo.Mst_Location (
    LocationID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    IsTranferWard bit NULL,
    LastAction nvarchar(50) NULL,
    LocationCode nvarchar(50) NULL,
    LocationGroup nvarchar(200) NULL,
    LocationName nvarchar(200) NULL,
    LocationType nvarchar(200) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Status nvarchar(50) NULL,
    TownshipID nvarchar(50) NULL,
    TownshipName nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_Doctor (
    DoctorID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    Address nvarchar(500) NULL,
    ContactInfo nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    DateOfBirth datetime NULL,
    DoctorName nvarchar(200) NULL,
    DoctorNameEnglish nvarchar(200) NULL,
    DoctorNo nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    EmergencyContact nvarchar(200) NULL,
    Gender nvarchar(200) NULL,
    LastAction nvarchar(50) NULL,
    LicenseExpireDate datetime NULL,
    MedicalLicenseNo nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Qualification nvarchar(200) NULL,
    Remark nvarchar(500) NULL,
    Speciality nvarchar(200) NULL,
    Title nvarchar(200) NULL,
    Type nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_ClinicType (
    ClinicTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    ClinicTypeName nvarchar(200) NULL,
    ClinicTypeNo nvarchar(50) NULL,
    ConsultationFee decimal(18,2) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    IsSSBclinic bit NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    OGOPDFee decimal(18,2) NULL,
    SeqNo int NULL
)
GO
CREATE TABLE dbo.Mst_SpecialistType (
    SpecialistTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    SpecialistTypeName nvarchar(200) NULL,
    SpecialistTypeNo nvarchar(50) NULL,
    isDoctor bit NULL,
    isNurse bit NULL
)
GO
