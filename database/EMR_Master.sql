-- EMR master data: items, their units, conversions, prices and barcodes, insurance, generics, dosages, countries, allergy types.
CREATE TABLE dbo.EMR_ItemUOM (
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ItemID nvarchar(50) NULL,
    ItemUOMID nvarchar(50) NOT NULL PRIMARY KEY,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    ShowSeq decimal(18,2) NULL,
    Status nvarchar(200) NULL,
    UomLabel nvarchar(200) NULL
)
GO
CREATE TABLE dbo.EMR_AllergyType (
    Active bit NULL,
    AllergyTypeGroupID nvarchar(50) NULL,
    AllergyTypeID nvarchar(50) NOT NULL PRIMARY KEY,
    AllergyTypeName nvarchar(200) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    Description nvarchar(500) NULL,
    LastAction nvarchar(50) NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL
)
GO
