-- Master data shared by Master, EMR and Zalmefen: one table each, the union of their columns.
CREATE TABLE dbo.Mst_Brand (
    BrandID nvarchar(50) NOT NULL PRIMARY KEY,
    BrandCode nvarchar(50) NULL,
    BrandName nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Car (
    CarID nvarchar(50) NOT NULL PRIMARY KEY,
    CarNo nvarchar(50) NULL,
    CarCode nvarchar(50) NULL,
    DriverCode nvarchar(50) NULL,
    DriverName nvarchar(200) NULL,
    SaleManCode nvarchar(50) NULL,
    SaleManName nvarchar(200) NULL,
    HelperCode nvarchar(50) NULL,
    HelperName nvarchar(200) NULL,
    VehicleCode nvarchar(50) NULL,
    VehicleName nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Country (
    CountryID nvarchar(50) NOT NULL PRIMARY KEY,
    CountryCode nvarchar(50) NULL,
    CountryName nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Stage (
    StageID nvarchar(50) NOT NULL PRIMARY KEY,
    StageCode nvarchar(50) NULL,
    StageName nvarchar(200) NULL,
    StageSeq decimal(18,2) NULL,
    CountryID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_City (
    CityID nvarchar(50) NOT NULL PRIMARY KEY,
    CityCode nvarchar(50) NULL,
    CityName nvarchar(200) NULL,
    StageID nvarchar(50) NULL,
    Note nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Currency (
    CurrencyID nvarchar(50) NOT NULL PRIMARY KEY,
    CurrencyCode nvarchar(50) NULL,
    CurrencyName nvarchar(200) NULL,
    CurrencySign nvarchar(50) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Township (
    TownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    TownshipCode nvarchar(50) NULL,
    TownshipName nvarchar(200) NULL,
    TownshipName2 nvarchar(200) NULL,
    RegionID nvarchar(50) NULL,
    CityID nvarchar(50) NULL,
    Note nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Customer (
    CustomerID nvarchar(50) NOT NULL PRIMARY KEY,
    CustomerCode nvarchar(50) NULL,
    CustomerName nvarchar(200) NULL,
    CustomerNameEnglish nvarchar(200) NULL,
    TownshipID nvarchar(50) NULL,
    Phone nvarchar(50) NULL,
    Email nvarchar(200) NULL,
    Address nvarchar(500) NULL,
    Description nvarchar(500) NULL,
    Note nvarchar(500) NULL,
    Password nvarchar(200) NULL,
    DefaultCustomer bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_ItemGroup (
    ItemGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemGroupCode nvarchar(50) NULL,
    ItemGroupName nvarchar(200) NULL,
    ItemGroupSeq int NULL,
    Note nvarchar(500) NULL,
    ImageID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    ParentID nvarchar(50) NULL,
    IsParent bit NULL,
    Seq int NULL,
    StockType nvarchar(50) NULL,
    itemGroupType nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Item (
    ItemID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemName nvarchar(200) NULL,
    ItemGroupID nvarchar(50) NULL,
    ItemNameSearchCode nvarchar(200) NULL,
    Unit int NULL,
    Price decimal(18,2) NULL,
    Seq int NULL,
    Note nvarchar(500) NULL,
    JointItemKey nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_ItemUnit (
    ItemUnitID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemID nvarchar(50) NULL,
    UnitCode nvarchar(50) NULL,
    UnitDescription nvarchar(200) NULL,
    UnitQty decimal(18,2) NULL,
    Price decimal(18,2) NULL,
    DefaultUnit bit NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Store (
    StoreID nvarchar(50) NOT NULL PRIMARY KEY,
    StoreCode nvarchar(50) NULL,
    StoreName nvarchar(200) NULL,
    PlaceRow decimal(18,2) NULL,
    PlaceColumn decimal(18,2) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Supplier (
    SupplierID nvarchar(50) NOT NULL PRIMARY KEY,
    SupplierCode nvarchar(50) NULL,
    SupplierName nvarchar(200) NULL,
    Email nvarchar(200) NULL,
    ContactInfo nvarchar(500) NULL,
    ContactPerson nvarchar(200) NULL,
    Source nvarchar(200) NULL,
    StartDate datetime NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_TownshipOffice (
    TownshipOfficeID nvarchar(50) NOT NULL PRIMARY KEY,
    TownshipID nvarchar(50) NULL,
    TownshipCode nvarchar(50) NULL,
    TownshipName nvarchar(200) NULL,
    OfficeCode nvarchar(50) NULL,
    OfficeName nvarchar(200) NULL,
    OfficeType nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.Mst_SalePerson (
    SalePersonID nvarchar(50) NOT NULL PRIMARY KEY,
    SalePersonCode nvarchar(200) NULL,
    SalePersonName nvarchar(200) NULL,
    Designation nvarchar(200) NULL,
    Email nvarchar(200) NULL,
    Remark nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Manufacturer (
    SupplierID nvarchar(50) NOT NULL PRIMARY KEY,
    ContactInfo nvarchar(200) NULL,
    ContactPerson nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Email nvarchar(200) NULL,
    Source nvarchar(200) NULL,
    StartDate datetime NULL,
    SupplierCode nvarchar(50) NULL,
    SupplierName nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_CurrencyExchange (
    CurrencyExchangeID nvarchar(50) NOT NULL PRIMARY KEY,
    CurrencyExchangeCode nvarchar(50) NULL,
    CurrencyExchangeName nvarchar(200) NULL,
    CurrencyExchangeRate decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Operator (
    OperatorID nvarchar(50) NOT NULL PRIMARY KEY,
    Address nvarchar(200) NULL,
    ContactInfo nvarchar(200) NULL,
    Email nvarchar(200) NULL,
    EmergencyContact nvarchar(200) NULL,
    Gender bit NULL,
    OperatorCode nvarchar(50) NULL,
    OperatorName nvarchar(200) NULL,
    OperatorType nvarchar(200) NULL,
    Qualification nvarchar(200) NULL,
    Speciality nvarchar(200) NULL,
    Status nvarchar(200) NULL,
    Title nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_Nationality (
    NationalityID nvarchar(50) NOT NULL PRIMARY KEY,
    NationalityCode nvarchar(50) NULL,
    NationalityName nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Mst_NRCState (
    nrcStateID nvarchar(50) NOT NULL PRIMARY KEY,
    nrcStateCode nvarchar(50) NULL,
    nrcStateCodeMM nvarchar(50) NULL,
    nrcStateNameMM nvarchar(200) NULL,
    createdBy nvarchar(50) NULL,
    active bit NULL
)
GO
CREATE TABLE dbo.Mst_NRCTownship (
    nrcTownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    nrcStateCode nvarchar(50) NULL,
    nrcTownshipCode nvarchar(50) NULL,
    nrcTownshipCodeMM nvarchar(50) NULL,
    nrcTownshipName nvarchar(200) NULL,
    nrcTownshipNameMM nvarchar(200) NULL,
    townshipCode nvarchar(50) NULL,
    createdBy nvarchar(50) NULL,
    active bit NULL
)
GO
CREATE VIEW dbo.Mst_BrandView AS
SELECT BrandID,
       BrandCode,
       BrandName,
       Description,
       Active
FROM dbo.Mst_Brand
GO
CREATE VIEW dbo.Mst_CarView AS
SELECT CarID,
       CarNo,
       CarCode,
       DriverCode,
       DriverName,
       SaleManCode,
       SaleManName,
       HelperCode,
       HelperName,
       VehicleCode,
       VehicleName,
       Active
FROM dbo.Mst_Car
GO
CREATE VIEW dbo.Mst_CountryView AS
SELECT c.CountryID,
       c.CountryCode,
       c.CountryName,
       c.Description,
       c.Active,
       c.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Country c
LEFT JOIN dbo.SysUser u ON u.UserID = c.CreatedBy
GO
CREATE VIEW dbo.Mst_CurrencyView AS
SELECT CurrencyID,
       CurrencyCode,
       CurrencyName,
       CurrencySign,
       Description,
       Active
FROM dbo.Mst_Currency
GO
CREATE VIEW dbo.Mst_StoreView AS
SELECT StoreID,
       StoreCode,
       StoreName,
       PlaceRow,
       PlaceColumn,
       Description,
       Active
FROM dbo.Mst_Store
GO
CREATE VIEW dbo.Mst_SupplierView AS
SELECT s.SupplierID,
       s.SupplierCode,
       s.SupplierName,
       s.Email,
       s.ContactInfo,
       s.ContactPerson,
       s.Source,
       s.StartDate,
       s.Description,
       s.Active,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Supplier s
LEFT JOIN dbo.SysUser u ON u.UserID = s.CreatedBy
GO
CREATE VIEW dbo.Mst_ItemGroupView AS
SELECT g.ItemGroupID,
       g.ItemGroupCode,
       g.ItemGroupName,
       g.ItemGroupSeq,
       g.Note,
       g.ImageID,
       g.Remark,
       p.ItemGroupName AS ParentTypeName,
       g.IsParent,
       g.Seq,
       g.StockType,
       g.itemGroupType,
       u.UserCode AS CreatedByCode,
       g.CreatedOn,
       g.Active
FROM dbo.Mst_ItemGroup g
LEFT JOIN dbo.Mst_ItemGroup p ON p.ItemGroupID = g.ParentID
LEFT JOIN dbo.SysUser u ON u.UserID = g.CreatedBy
GO
CREATE VIEW dbo.Mst_StageView AS
SELECT s.StageID,
       s.StageCode,
       s.StageName,
       s.StageSeq,
       s.CountryID,
       s.Active,
       c.CountryName
FROM dbo.Mst_Stage s
LEFT JOIN dbo.Mst_Country c ON c.CountryID = s.CountryID
GO
CREATE VIEW dbo.Mst_CityView AS
SELECT c.CityID,
       c.CityCode,
       c.CityName,
       c.StageID,
       c.Note,
       c.Active,
       s.StageName
FROM dbo.Mst_City c
LEFT JOIN dbo.Mst_Stage s ON s.StageID = c.StageID
GO
CREATE VIEW dbo.Mst_TownshipView AS
SELECT t.TownshipID,
       t.TownshipCode,
       t.TownshipName,
       t.TownshipName2,
       t.RegionID,
       t.CityID,
       c.CityName,
       c.CityName AS City,
       t.Note,
       t.Active,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Township t
LEFT JOIN dbo.Mst_City c ON c.CityID = t.CityID
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_CustomerView AS
SELECT c.CustomerID,
       c.CustomerCode,
       c.CustomerName,
       c.CustomerNameEnglish,
       c.TownshipID,
       t.TownshipName,
       c.Phone,
       c.Email,
       c.Address,
       c.Description,
       c.Note,
       c.DefaultCustomer,
       u.UserCode AS CreatedByCode,
       c.CreatedOn,
       c.Active
FROM dbo.Mst_Customer c
LEFT JOIN dbo.Mst_Township t ON t.TownshipID = c.TownshipID
LEFT JOIN dbo.SysUser u ON u.UserID = c.CreatedBy
GO
CREATE VIEW dbo.Mst_ItemView AS
SELECT i.ItemID,
       i.ItemName,
       i.ItemGroupID,
       i.ItemNameSearchCode,
       i.Unit,
       i.Price,
       i.Seq,
       i.Note,
       i.JointItemKey,
       i.Active,
       g.ItemGroupName
FROM dbo.Mst_Item i
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
GO
CREATE VIEW dbo.Mst_ItemUnitView AS
SELECT u.ItemUnitID,
       u.ItemID,
       u.UnitCode,
       u.UnitDescription,
       u.UnitQty,
       u.Price,
       u.DefaultUnit,
       u.Remark,
       u.Active,
       i.ItemName
FROM dbo.Mst_ItemUnit u
LEFT JOIN dbo.Mst_Item i ON i.ItemID = u.ItemID
GO
CREATE VIEW dbo.Mst_SalePersonView AS
SELECT SalePersonID,
       SalePersonCode,
       SalePersonName,
       Designation,
       Email,
       Remark,
       Active,
       CreatedOn
FROM dbo.Mst_SalePerson
GO
CREATE VIEW dbo.Mst_ManufacturerView AS
SELECT t.SupplierID,
       t.SupplierCode,
       t.SupplierName,
       t.Email,
       t.ContactInfo,
       t.ContactPerson,
       t.Source,
       t.StartDate,
       t.Description,
       t.Active,
       t.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Manufacturer t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_CurrencyExchangeView AS
SELECT t.CurrencyExchangeID,
       t.CurrencyExchangeCode,
       t.CurrencyExchangeName,
       t.CurrencyExchangeRate,
       t.Active,
       t.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_CurrencyExchange t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_NationalityView AS
SELECT t.NationalityID,
       t.NationalityCode,
       t.NationalityName,
       t.Active,
       t.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Nationality t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_OperatorView AS
SELECT t.OperatorID,
       t.OperatorCode,
       t.OperatorName,
       t.OperatorType,
       t.Title,
       t.Gender,
       t.Address,
       t.ContactInfo,
       t.Email,
       t.EmergencyContact,
       t.Qualification,
       t.Speciality,
       t.Status,
       t.Active,
       t.CreatedOn,
       u.UserCode AS CreatedByCode
FROM dbo.Mst_Operator t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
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
