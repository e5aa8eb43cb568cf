-- TEMPORARY (issue 6): minimal tables that issues 4 (Master) and 5 (EMR master data) own, so that issue 6's views
-- and tests run before they land on main. Delete each when its owner lands on main.
CREATE TABLE dbo.EMR_Country (
    CountryID nvarchar(50) NOT NULL PRIMARY KEY,
    CountryName nvarchar(200) NULL,
    Active bit NULL
)
GO
CREATE VIEW dbo.EMR_CountryView AS
SELECT CountryID, CountryName, Active FROM dbo.EMR_Country
GO
CREATE TABLE dbo.Mst_Township (
    TownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    TownshipCode nvarchar(50) NULL,
    TownshipName nvarchar(200) NULL,
    Active bit NULL
)
GO
CREATE VIEW dbo.Mst_TownshipView AS
SELECT TownshipID, TownshipCode, TownshipName, Active FROM dbo.Mst_Township
GO
CREATE TABLE dbo.Mst_TownshipOffice (
    TownshipID nvarchar(50) NOT NULL PRIMARY KEY,
    TownshipCode nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Item (
    ItemID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemName nvarchar(200) NULL,
    ItemType nvarchar(50) NULL,
    ClinicTypeID nvarchar(50) NULL,
    Active bit NULL
)
GO
CREATE VIEW dbo.EMR_ItemVIew AS
SELECT ItemID, ItemName, ItemType, ClinicTypeID, Active FROM dbo.EMR_Item
GO
