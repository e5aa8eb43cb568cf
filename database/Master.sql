-- Master data (Mst_ tables) shared by the Master, EMR and Zalmefen modules: one CREATE TABLE per table holding the union of their columns.
CREATE TABLE dbo.Mst_Brand (
    BrandID nvarchar(50) NOT NULL PRIMARY KEY,
    BrandCode nvarchar(200) NULL,
    BrandName nvarchar(200) NULL,
    Description nvarchar(max) NULL,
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
    CarNo nvarchar(200) NULL,
    CarCode nvarchar(200) NULL,
    DriverName nvarchar(200) NULL,
    DriverCode nvarchar(200) NULL,
    SaleManName nvarchar(200) NULL,
    SaleManCode nvarchar(200) NULL,
    HelperName nvarchar(200) NULL,
    HelperCode nvarchar(200) NULL,
    VehicleName nvarchar(200) NULL,
    VehicleCode nvarchar(200) NULL,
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
    CityCode nvarchar(200) NULL,
    CityName nvarchar(200) NULL,
    Note nvarchar(max) NULL,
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
    CountryCode nvarchar(200) NULL,
    CountryName nvarchar(200) NULL,
    Description nvarchar(max) NULL,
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
    CustomerCode nvarchar(200) NULL,
    CustomerName nvarchar(200) NULL,
    CustomerNameEnglish nvarchar(200) NULL,
    TownshipID nvarchar(50) NULL,
    Phone nvarchar(200) NULL,
    Description nvarchar(max) NULL,
    Note nvarchar(max) NULL,
    Email nvarchar(200) NULL,
    Address nvarchar(200) NULL,
    DefaultCustomer bit NULL,
    Password nvarchar(200) NULL,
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
    Note nvarchar(max) NULL,
    JointItemKey nvarchar(200) NULL,
    Seq int NULL,
    [Unit] int NULL,
    [Price] decimal(18,2) NULL,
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
    ItemGroupCode nvarchar(200) NULL,
    ItemGroupName nvarchar(200) NULL,
    ItemGroupSeq int NULL,
    Note nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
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
CREATE TABLE dbo.Mst_Township (
    TownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    TownshipCode nvarchar(200) NULL,
    TownshipName nvarchar(200) NULL,
    TownshipName2 nvarchar(200) NULL,
    CityID nvarchar(50) NULL,
    Note nvarchar(max) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.Mst_BrandView AS
SELECT
    b.BrandID,
    b.BrandCode,
    b.BrandName,
    b.Description,
    b.Active
FROM dbo.Mst_Brand b
GO
CREATE VIEW dbo.Mst_CarView AS
SELECT
    c.CarID,
    c.CarNo,
    c.CarCode,
    c.DriverName,
    c.DriverCode,
    c.SaleManName,
    c.SaleManCode,
    c.HelperName,
    c.HelperCode,
    c.VehicleName,
    c.VehicleCode,
    c.Active
FROM dbo.Mst_Car c
GO
CREATE VIEW dbo.Mst_CityView AS
SELECT
    c.CityID,
    c.CityCode,
    c.CityName,
    c.Note,
    c.Active
FROM dbo.Mst_City c
GO
CREATE VIEW dbo.Mst_CountryView AS
SELECT
    c.CountryID,
    c.CountryCode,
    c.CountryName,
    c.Description,
    c.Active
FROM dbo.Mst_Country c
GO
CREATE VIEW dbo.Mst_ItemView AS
SELECT
    i.ItemID,
    i.ItemName,
    i.ItemGroupID,
    g.ItemGroupName AS ItemGroupName,
    i.ItemNameSearchCode,
    i.Note,
    i.JointItemKey,
    i.Seq,
    i.[Unit],
    i.[Price],
    i.Active
FROM dbo.Mst_Item i
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
GO
CREATE VIEW dbo.Mst_ItemGroupView AS
SELECT
    g.ItemGroupID,
    g.ItemGroupCode,
    g.ItemGroupName,
    g.ItemGroupSeq,
    g.Note,
    g.Active
FROM dbo.Mst_ItemGroup g
GO
CREATE VIEW dbo.Mst_SalePersonView AS
SELECT
    s.SalePersonID,
    s.SalePersonCode,
    s.SalePersonName,
    s.Designation,
    s.Email,
    s.Remark,
    s.Active,
    s.CreatedOn
FROM dbo.Mst_SalePerson s
GO
CREATE VIEW dbo.Mst_TownshipView AS
SELECT
    t.TownshipID,
    t.TownshipCode,
    t.TownshipName,
    t.TownshipName2,
    t.CityID,
    c.CityName AS CityName,
    t.Note,
    t.Active
FROM dbo.Mst_Township t
LEFT JOIN dbo.Mst_City c ON c.CityID = t.CityID
GO
