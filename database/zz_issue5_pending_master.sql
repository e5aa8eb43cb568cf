-- TEMPORARY (issue 5): the Mst_ tables and views of EMR master data; they go into Master.sql (issue 4) when it lands on main.
CREATE TABLE dbo.Mst_Brand (
    Active bit NULL,
    BrandCode nvarchar(50) NULL,
    BrandID nvarchar(50) NOT NULL PRIMARY KEY,
    BrandName nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.Mst_ItemGroup (
    Active bit NULL,
    ItemGroupName nvarchar(200) NULL,
    ItemGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    IsParent bit NULL,
    ItemGroupCode nvarchar(50) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ParentID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Seq int NULL,
    ImageID nvarchar(50) NULL,
    StockType nvarchar(50) NULL,
    itemGroupType nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_Supplier (
    Active bit NULL,
    ContactInfo nvarchar(200) NULL,
    ContactPerson nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    Email nvarchar(200) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Source nvarchar(200) NULL,
    StartDate datetime NULL,
    SupplierCode nvarchar(50) NULL,
    SupplierID nvarchar(50) NOT NULL PRIMARY KEY,
    SupplierName nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_Manufacturer (
    Active bit NULL,
    ContactInfo nvarchar(200) NULL,
    ContactPerson nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    Email nvarchar(200) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    Source nvarchar(200) NULL,
    StartDate datetime NULL,
    SupplierCode nvarchar(50) NULL,
    SupplierID nvarchar(50) NOT NULL PRIMARY KEY,
    SupplierName nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_Country (
    Active bit NULL,
    CountryCode nvarchar(50) NULL,
    CountryID nvarchar(50) NOT NULL PRIMARY KEY,
    CountryName nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.Mst_CurrencyExchange (
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    CurrencyExchangeCode nvarchar(50) NULL,
    CurrencyExchangeID nvarchar(50) NOT NULL PRIMARY KEY,
    CurrencyExchangeName nvarchar(200) NULL,
    CurrencyExchangeRate decimal(18,2) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
CREATE TABLE dbo.Mst_Operator (
    Active bit NULL,
    Address nvarchar(200) NULL,
    ContactInfo nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Email nvarchar(200) NULL,
    EmergencyContact nvarchar(200) NULL,
    Gender bit NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    OperatorCode nvarchar(50) NULL,
    OperatorID nvarchar(50) NOT NULL PRIMARY KEY,
    OperatorName nvarchar(200) NULL,
    OperatorType nvarchar(200) NULL,
    Qualification nvarchar(200) NULL,
    Speciality nvarchar(200) NULL,
    Status nvarchar(200) NULL,
    Title nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_Nationality (
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    NationalityCode nvarchar(50) NULL,
    NationalityID nvarchar(50) NOT NULL PRIMARY KEY,
    NationalityName nvarchar(200) NULL
)
GO
CREATE TABLE dbo.Mst_NRCState (
    nrcStateID nvarchar(50) NOT NULL PRIMARY KEY,
    nrcStateCode nvarchar(50) NULL,
    active bit NULL
)
GO
CREATE TABLE dbo.Mst_NRCTownship (
    nrcTownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    active bit NULL
)
GO
CREATE VIEW dbo.Mst_BrandView AS
SELECT t.BrandID, t.BrandCode, t.BrandName, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Brand t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_CountryView AS
SELECT t.CountryID, t.CountryCode, t.CountryName, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Country t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_SupplierView AS
SELECT t.SupplierID, t.SupplierCode, t.SupplierName, t.Email, t.ContactInfo, t.ContactPerson, t.Source, t.StartDate, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Supplier t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_ManufacturerView AS
SELECT t.SupplierID, t.SupplierCode, t.SupplierName, t.Email, t.ContactInfo, t.ContactPerson, t.Source, t.StartDate, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Manufacturer t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_CurrencyExchangeView AS
SELECT t.CurrencyExchangeID, t.CurrencyExchangeCode, t.CurrencyExchangeName, t.CurrencyExchangeRate, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_CurrencyExchange t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_NationalityView AS
SELECT t.NationalityID, t.NationalityCode, t.NationalityName, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Nationality t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_OperatorView AS
SELECT t.OperatorID, t.OperatorCode, t.OperatorName, t.OperatorType, t.Title, t.Gender, t.Address, t.ContactInfo, t.Email, t.EmergencyContact, t.Qualification, t.Speciality, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_Operator t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.Mst_ItemGroupView AS
SELECT g.ItemGroupID, g.ItemGroupCode, g.ItemGroupName, g.itemGroupType, g.ParentID, p.ItemGroupName AS ParentTypeName, g.IsParent,
       g.Seq, g.Remark, g.ImageID, g.StockType, g.Active, g.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.Mst_ItemGroup g
LEFT JOIN dbo.Mst_ItemGroup p ON p.ItemGroupID = g.ParentID
LEFT JOIN dbo.SysUser u ON u.UserID = g.CreatedBy
GO
