-- EMR billing: orders and their items, invoices and their items, payments, capitation items of an order;
-- the reports over them (invoice items, daily visits, monthly summaries, cost by type).
CREATE TABLE dbo.EMR_Order (
    OrderID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderNo nvarchar(50) NULL,
    PatientID nvarchar(50) NULL,
    StartOn datetime NULL,
    OrderStatus nvarchar(50) NULL,
    ReferenceType nvarchar(50) NULL,
    ReferenceID nvarchar(50) NULL,
    PrintLeaveLetter bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_OrderItem (
    OrderItemID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    UnitID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    Qty int NULL,
    Cost decimal(18,2) NULL,
    Discount decimal(18,2) NULL,
    DiscountPercentage bit NULL,
    DiscountValue decimal(18,2) NULL,
    Remarks nvarchar(max) NULL,
    TotalCost decimal(18,2) NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    IsOuterMedicine bit NULL,
    IsFromMR bit NULL,
    DosageID nvarchar(50) NULL,
    DosageTime nvarchar(200) NULL,
    DosageAmount nvarchar(200) NULL,
    DosageInstruction nvarchar(max) NULL,
    DosageDays decimal(18,2) NULL,
    isReferOutside bit NULL,
    ReFerClinicID nvarchar(50) NULL,
    isCreateInvoiceOnRefer bit NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_OrderCapitationItem (
    OrderCapitationItemID nvarchar(50) NOT NULL PRIMARY KEY,
    OrderID nvarchar(50) NULL,
    CapitationItemID nvarchar(50) NULL,
    Qty int NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    DosageID nvarchar(50) NULL,
    DosageTime nvarchar(200) NULL,
    DosageAmount nvarchar(200) NULL,
    DosageInstruction nvarchar(max) NULL,
    DosageDays decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Invoice (
    InvoiceID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceNo nvarchar(50) NULL,
    InvoiceType nvarchar(50) NULL,
    VisitID nvarchar(50) NULL,
    PatientID nvarchar(50) NULL,
    InvoiceDate datetime NULL,
    Status nvarchar(50) NULL,
    InvoicePayment decimal(18,2) NULL,
    TotalCost decimal(18,2) NULL,
    DiscountPercent decimal(18,2) NULL,
    TotalDiscount decimal(18,2) NULL,
    Balance decimal(18,2) NULL,
    Other1Remark nvarchar(max) NULL,
    Other1Amount decimal(18,2) NULL,
    Other2Remark nvarchar(max) NULL,
    Other2Amount decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(100) NULL
)
GO
CREATE TABLE dbo.EMR_InvoiceItem (
    InvoiceItemID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    UnitID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    Qty int NULL,
    Cost decimal(18,2) NULL,
    Discount decimal(18,2) NULL,
    DiscountPercentage bit NULL,
    DiscountValue decimal(18,2) NULL,
    Remarks nvarchar(max) NULL,
    TotalCost decimal(18,2) NULL,
    AddedBy nvarchar(50) NULL,
    AddedOn datetime NULL,
    AddedType nvarchar(50) NULL,
    IsOuterMedicine bit NULL,
    IsOuterService bit NULL,
    OuterServiceClinic nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.EMR_Payment (
    PaymentID nvarchar(50) NOT NULL PRIMARY KEY,
    InvoiceID nvarchar(50) NULL,
    PaymentDate datetime NULL,
    PaymentAmount decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.EMR_OrderView AS
SELECT o.OrderID, o.OrderNo, o.PatientID, o.StartOn, o.OrderStatus, o.ReferenceType, o.ReferenceID, o.PrintLeaveLetter,
       o.Active, o.CreatedOn, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo, v.VisitNo, d.DoctorName, v.LocationID
FROM dbo.EMR_Order o
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = o.PatientID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = o.ReferenceID
LEFT JOIN dbo.Mst_Doctor d ON d.DoctorID = v.DoctorID
GO
CREATE VIEW dbo.EMR_OrderItemView AS
SELECT oi.OrderItemID, oi.OrderID, oi.ItemID, oi.UnitID, oi.Price, oi.Qty, oi.Cost, oi.Discount, oi.DiscountPercentage,
       oi.DiscountValue, oi.Remarks, oi.TotalCost, oi.AddedBy, oi.AddedOn, oi.AddedType, oi.IsOuterMedicine, oi.IsFromMR,
       oi.DosageID, oi.DosageTime, oi.DosageAmount, oi.DosageInstruction, oi.DosageDays, oi.isReferOutside, oi.ReFerClinicID,
       oi.isCreateInvoiceOnRefer, oi.Active, oi.CreatedOn, cu.UserCode AS CreatedByCode, au.UserCode AS AddedByCode,
       i.ItemName, i.ItemNo, i.ItemType, g.itemGroupType, i.ItemGroupID, g.ItemGroupName, i.IsNotUsedDosage,
       uom.ItemUOMID, uom.UomLabel, rs.StationName, o.OrderNo, o.StartOn, o.ReferenceType, o.ReferenceID, v.VisitNo,
       o.PatientID, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo,
       (SELECT MAX(ct.ClinicTypeName) FROM dbo.EMR_StationLocation sl
        JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
        JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = s.ClinicType
        WHERE sl.LocationID = v.LocationID AND sl.Active = 1) AS ClinicTypeName,
       ds.DosageName
FROM dbo.EMR_OrderItem oi
LEFT JOIN dbo.EMR_Order o ON o.OrderID = oi.OrderID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = o.ReferenceID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = o.PatientID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = oi.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = oi.UnitID
LEFT JOIN dbo.EMR_Station rs ON rs.StationID = oi.ReFerClinicID
LEFT JOIN dbo.EMR_Dosage ds ON ds.DosageID = oi.DosageID
LEFT JOIN dbo.SysUser cu ON cu.UserID = oi.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = oi.AddedBy
GO
CREATE VIEW dbo.EMR_OrderCapitationItemView AS
SELECT oc.OrderCapitationItemID, oc.OrderID, oc.CapitationItemID, oc.Qty, oc.DosageID, oc.DosageTime, oc.DosageAmount,
       oc.DosageInstruction, oc.DosageDays, oc.Active, ci.CapitationItemName, ci.CapitationItemNo, ci.CapitationItemPrice,
       ci.CapitationItemUnit, ds.DosageCode, ds.DosageName, o.PatientID, o.OrderNo, o.StartOn, o.ReferenceType, o.ReferenceID,
       oc.Qty * ci.CapitationItemPrice AS TotalCost
FROM dbo.EMR_OrderCapitationItem oc
LEFT JOIN dbo.EMR_Order o ON o.OrderID = oc.OrderID
LEFT JOIN dbo.EMR_CapitationItem ci ON ci.CapitationItemID = oc.CapitationItemID
LEFT JOIN dbo.EMR_Dosage ds ON ds.DosageID = oc.DosageID
GO
CREATE VIEW dbo.EMR_InvoiceView AS
SELECT n.InvoiceID, n.InvoiceNo, n.InvoiceType, n.VisitID, n.PatientID, n.InvoiceDate, n.Status, n.InvoicePayment, n.TotalCost,
       n.DiscountPercent, n.TotalDiscount, n.Balance, n.Other1Remark, n.Other1Amount, n.Other2Remark, n.Other2Amount, n.Remark,
       n.CurrencyExchangeID, n.LocationID, n.Active, n.CreatedOn, cx.CurrencyExchangeCode, l.LocationName, l.LocationCode,
       v.LocationID AS EMRLocationID, p.PatientName, p.PatientNo, p.FirstName, p.PerSSINo, p.AddressNo, p.Building, p.Lane,
       p.City, p.Country, v.VisitNo, ct.ClinicTypeName, v.ServiceType, sp.SpecialityCodeNo, p.Establishment,
       ct.ConsultationFee
FROM dbo.EMR_Invoice n
LEFT JOIN dbo.Mst_CurrencyExchange cx ON cx.CurrencyExchangeID = n.CurrencyExchangeID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = n.LocationID
LEFT JOIN dbo.EMR_Visit v ON v.VisitID = n.VisitID
LEFT JOIN dbo.EMR_PatientDetail p ON p.PatientID = n.PatientID
LEFT JOIN dbo.EMR_Speciality sp ON sp.SpecialityID = v.SpecialityID
LEFT JOIN dbo.Mst_ClinicType ct ON ct.ClinicTypeID = (SELECT MAX(s.ClinicType) FROM dbo.EMR_StationLocation sl
        JOIN dbo.EMR_Station s ON s.StationID = sl.StationID WHERE sl.LocationID = v.LocationID AND sl.Active = 1)
GO
CREATE VIEW dbo.EMR_InvoiceItemView AS
SELECT ii.InvoiceItemID, ii.InvoiceID, ii.ItemID, ii.UnitID, ii.Price, ii.Qty, ii.Cost, ii.Discount, ii.DiscountPercentage,
       ii.DiscountValue, ii.Remarks, ii.TotalCost, ii.AddedBy, ii.AddedOn, ii.AddedType, ii.IsOuterMedicine, ii.IsOuterService,
       ii.OuterServiceClinic, ii.Active, ii.CreatedOn, cu.UserCode AS CreatedByCode, au.UserCode AS AddedByCode,
       i.ItemName, i.ItemNo, i.ItemType, g.itemGroupType, uom.ItemUOMID, uom.UomLabel, n.VisitID
FROM dbo.EMR_InvoiceItem ii
LEFT JOIN dbo.EMR_Invoice n ON n.InvoiceID = ii.InvoiceID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ii.ItemID
LEFT JOIN dbo.Mst_ItemGroup g ON g.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM uom ON uom.ItemUOMID = ii.UnitID
LEFT JOIN dbo.SysUser cu ON cu.UserID = ii.CreatedBy
LEFT JOIN dbo.SysUser au ON au.UserID = ii.AddedBy
GO
CREATE VIEW dbo.EMR_PaymentView AS
SELECT y.PaymentID, y.InvoiceID, y.PaymentDate, y.PaymentAmount, y.Remark, y.CurrencyExchangeID, y.Active, y.CreatedOn,
       cx.CurrencyExchangeCode, n.InvoiceNo, n.PatientID, n.VisitID
FROM dbo.EMR_Payment y
LEFT JOIN dbo.EMR_Invoice n ON n.InvoiceID = y.InvoiceID
LEFT JOIN dbo.Mst_CurrencyExchange cx ON cx.CurrencyExchangeID = y.CurrencyExchangeID
GO
