-- EMR master data: items, their units, conversions, prices and barcodes, insurance, generics, dosages, countries, allergy types.
CREATE TABLE dbo.EMR_Item (
    ItemID nvarchar(50) NOT NULL PRIMARY KEY,
    AlertNote nvarchar(500) NULL,
    ClinicID nvarchar(50) NULL,
    ClinicTypeID nvarchar(50) NULL,
    ClinicTypeName nvarchar(200) NULL,
    CountryID nvarchar(50) NULL,
    DefaultItemPrice decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    InventUOMID nvarchar(50) NULL,
    IsNeedExpire bit NULL,
    IsNotUsedDosage bit NULL,
    IsStockCheck bit NULL,
    ItemCode nvarchar(50) NULL,
    ItemGroupID nvarchar(50) NULL,
    ItemName nvarchar(200) NULL,
    ItemNo nvarchar(200) NULL,
    ItemType nvarchar(200) NULL,
    PrimaryItemID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    ShortCode nvarchar(50) NULL,
    ShowSeq nvarchar(200) NULL,
    Status nvarchar(200) NULL,
    WarningLevelQuantity decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ItemUOM (
    ItemUOMID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemID nvarchar(50) NULL,
    ShowSeq decimal(18,2) NULL,
    Status nvarchar(200) NULL,
    UomLabel nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ItemUOMConversion (
    ItemUOMCovID nvarchar(50) NOT NULL PRIMARY KEY,
    Conversion decimal(18,2) NULL,
    FromUOM nvarchar(200) NULL,
    ItemID nvarchar(50) NULL,
    Name nvarchar(200) NULL,
    ShowSeq decimal(18,2) NULL,
    Status nvarchar(200) NULL,
    ToUOM nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ItemPrice (
    ItemPriceID nvarchar(50) NOT NULL PRIMARY KEY,
    ItemID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_ItemBarcode (
    ItemBarcodeID nvarchar(50) NOT NULL PRIMARY KEY,
    BarcodeNo nvarchar(200) NULL,
    ItemID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Status nvarchar(200) NULL,
    UOMID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Insurance (
    InsuranceID nvarchar(50) NOT NULL PRIMARY KEY,
    ContactEmail nvarchar(200) NULL,
    ContactInfo nvarchar(200) NULL,
    ContactPerson nvarchar(200) NULL,
    DiscountMedicine nvarchar(200) NULL,
    InsuranceCode nvarchar(50) NULL,
    InsuranceName nvarchar(200) NULL,
    Remark nvarchar(500) NULL,
    Status nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Generic (
    GenericID nvarchar(50) NOT NULL PRIMARY KEY,
    Description nvarchar(500) NULL,
    GenericName nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Dosage (
    DosageID nvarchar(50) NOT NULL PRIMARY KEY,
    Count decimal(18,2) NULL,
    DosageCode nvarchar(50) NULL,
    DosageName nvarchar(200) NULL,
    Remark nvarchar(500) NULL,
    Status nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Country (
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
CREATE TABLE dbo.EMR_AllergyTypeGroup (
    AllergyTypeGroupID nvarchar(50) NOT NULL PRIMARY KEY,
    AllergyTypeGroupName nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_AllergyType (
    AllergyTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    AllergyTypeGroupID nvarchar(50) NULL,
    AllergyTypeName nvarchar(200) NULL,
    Description nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.EMR_ItemVIew AS
SELECT i.ItemID, i.ItemNo, i.ItemCode, i.ItemName, i.ItemType, i.PrimaryItemID, i.ItemGroupID, g.ItemGroupName, g.itemGroupType,
       i.GenericID, ge.GenericName, i.InventUOMID, uom.UomLabel, i.CountryID, c.CountryName, i.ClinicID, s.StationName,
       i.ClinicTypeID, i.ClinicTypeName, i.AlertNote, i.DefaultItemPrice, i.WarningLevelQuantity, i.Remark, i.ShortCode, i.ShowSeq,
       i.Status, i.IsStockCheck, i.IsNotUsedDosage, i.IsNeedExpire, i.Active, i.CreatedOn, u.UserCode AS CreatedByCode,
       (SELECT STRING_AGG(x.ItemUOMID, ',') FROM dbo.EMR_ItemUOM x WHERE x.ItemID = i.ItemID AND x.Active = 1) AS UOMCombineIDs,
       (SELECT STRING_AGG(x.UomLabel, ',') FROM dbo.EMR_ItemUOM x WHERE x.ItemID = i.ItemID AND x.Active = 1) AS UOMCombineLabels
FROM dbo.EMR_Item i
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic ge ON ge.GenericID = i.GenericID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = i.InventUOMID
LEFT JOIN dbo.Mst_Country c ON c.CountryID = i.CountryID
LEFT JOIN dbo.EMR_Station s ON s.StationID = i.ClinicID
LEFT JOIN dbo.SysUser u ON u.UserID = i.CreatedBy
GO
CREATE VIEW dbo.EMR_ItemUOMView AS
SELECT t.ItemUOMID, t.ItemID, i.ItemNo, i.ItemName, t.UomLabel, t.ShowSeq, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_ItemUOM t
LEFT JOIN dbo.EMR_Item i ON i.ItemID = t.ItemID
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_ItemUOMConversionView AS
SELECT t.ItemUOMCovID, t.ItemID, i.ItemNo, i.ItemName, t.Name, t.FromUOM, t.FromUOM AS fromUOMID, f.UomLabel AS fromUOMlabel,
       t.ToUOM, t.ToUOM AS toUOMID, o.UomLabel AS toUOMlabe, t.Conversion, t.ShowSeq, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_ItemUOMConversion t
LEFT JOIN dbo.EMR_Item i ON i.ItemID = t.ItemID
LEFT JOIN dbo.EMR_ItemUOM f ON f.ItemUOMID = t.FromUOM
LEFT JOIN dbo.EMR_ItemUOM o ON o.ItemUOMID = t.ToUOM
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_ItemPriceView AS
SELECT t.ItemPriceID, t.ItemID, i.ItemNo, i.ItemName, t.UnitID, m.UomLabel, t.Price, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_ItemPrice t
LEFT JOIN dbo.EMR_Item i ON i.ItemID = t.ItemID
LEFT JOIN dbo.EMR_ItemUOM m ON m.ItemUOMID = t.UnitID
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_ItemBarcodeView AS
SELECT t.ItemBarcodeID, t.ItemID, i.ItemNo, i.ItemName, t.UOMID, m.UomLabel, t.BarcodeNo, t.Remark, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_ItemBarcode t
LEFT JOIN dbo.EMR_Item i ON i.ItemID = t.ItemID
LEFT JOIN dbo.EMR_ItemUOM m ON m.ItemUOMID = t.UOMID
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_InsuranceView AS
SELECT t.InsuranceID, t.InsuranceCode, t.InsuranceName, t.ContactPerson, t.ContactInfo, t.ContactEmail, t.DiscountMedicine, t.Remark, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Insurance t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_GenericView AS
SELECT t.GenericID, t.GenericName, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Generic t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_DosageView AS
SELECT t.DosageID, t.DosageCode, t.DosageName, t.Count, t.Remark, t.Status, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Dosage t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_CountryView AS
SELECT t.CountryID, t.CountryCode, t.CountryName, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_Country t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_AllergyTypeGroupView AS
SELECT t.AllergyTypeGroupID, t.AllergyTypeGroupName, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_AllergyTypeGroup t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
CREATE VIEW dbo.EMR_AllergyTypeView AS
SELECT t.AllergyTypeID, t.AllergyTypeName, t.AllergyTypeGroupID, t.Description, t.Active, t.CreatedOn, u.UserCode AS CreatedByCode
FROM dbo.EMR_AllergyType t
LEFT JOIN dbo.SysUser u ON u.UserID = t.CreatedBy
GO
