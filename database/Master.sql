-- Master data shared by Master, EMR and Zalmefen.
CREATE TABLE dbo.Mst_Supplier (
    SupplierID nvarchar(50) NOT NULL PRIMARY KEY,
    SupplierName nvarchar(200) NULL
)
GO
