-- Inventory and purchasing (issue 10): stock in, store receipts and issues, adjustments, location moves, stock
-- exceptions, material requests, the stock flow every movement writes and the stock requests, expiry, purchase orders;
-- their views and the stock balance procedures. Views name the EMR, Master and SYSTEM tables of the other scripts.
CREATE TABLE dbo.INV_StockIn (
    StockInID nvarchar(50) NOT NULL PRIMARY KEY,
    CountryID nvarchar(50) NULL,
    InvoiceNo nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    RefNo nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    StockInDate datetime NULL,
    StockInNo nvarchar(50) NULL,
    StockInStatus nvarchar(50) NULL,
    StockInSupplierID nvarchar(50) NULL,
    SupplierID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StockInItem (
    StockInItemID nvarchar(50) NOT NULL PRIMARY KEY,
    CountryID nvarchar(50) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    DefaultUnitQty decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    InQty decimal(18,2) NULL,
    IssueItemID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    ManufactureID nvarchar(50) NULL,
    Price decimal(18,2) NULL,
    RefQty decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    StockInID nvarchar(50) NULL,
    TotalCost decimal(18,2) NULL,
    TotalInQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_ExpireIn (
    ItemExpireID nvarchar(50) NOT NULL PRIMARY KEY,
    ExpireDate datetime NULL,
    NewItemID nvarchar(50) NULL,
    Qty decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    StockInItemID nvarchar(50) NULL,
    StockflowID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StoreReceipt (
    ReceiptID nvarchar(50) NOT NULL PRIMARY KEY,
    ReceiptNo nvarchar(50) NULL,
    ReceiptOn datetime NULL,
    ReceiptStatus nvarchar(50) NULL,
    SRRefType nvarchar(50) NULL,
    SRRefID nvarchar(50) NULL,
    SRRefNo nvarchar(50) NULL,
    Reason nvarchar(50) NULL,
    SupplierID nvarchar(50) NULL,
    ReceiptByID nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StoreReceiptItem (
    ReceiptItemID nvarchar(50) NOT NULL PRIMARY KEY,
    DefaultUnitQty decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    ReceiptID nvarchar(50) NULL,
    ReceiptQty decimal(18,2) NULL,
    RefQty decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    TotalReceiptQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StoreIssue (
    IssueID nvarchar(50) NOT NULL PRIMARY KEY,
    IssueBy nvarchar(50) NULL,
    IssueNo nvarchar(50) NULL,
    IssueOn datetime NULL,
    IssueStatus nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    MRID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    StationID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StoreIssueItem (
    IssueItemID nvarchar(50) NOT NULL PRIMARY KEY,
    DefaultUnitQty decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    IssueBarcodes nvarchar(500) NULL,
    IssueID nvarchar(50) NULL,
    IssueRemarks nvarchar(500) NULL,
    IssuedQty decimal(18,2) NULL,
    IssuedUOM nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    OtherIssue decimal(18,2) NULL,
    OtherTotalIssueQty decimal(18,2) NULL,
    ReceiveQTY decimal(18,2) NULL,
    RefID nvarchar(50) NULL,
    RejectQTY decimal(18,2) NULL,
    StationBalanceQTY decimal(18,2) NULL,
    StockInHand decimal(18,2) NULL,
    TotalIssueQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_Adjustment (
    AdjustmentID nvarchar(50) NOT NULL PRIMARY KEY,
    AdjustmentDate datetime NULL,
    AdjustmentNo nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_AdjustmentItem (
    AdjustmentItemID nvarchar(50) NOT NULL PRIMARY KEY,
    ActualQty decimal(18,2) NULL,
    AdjustQty decimal(18,2) NULL,
    AdjustmentID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    SystemQty decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_LocationMove (
    LocationMoveID nvarchar(50) NOT NULL PRIMARY KEY,
    LocationIDFrom nvarchar(50) NULL,
    LocationIDTo nvarchar(50) NULL,
    MoveDate datetime NULL,
    MoveNo nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    Status nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_LocationMoveItem (
    LocationMoveItemID nvarchar(50) NOT NULL PRIMARY KEY,
    DefaultUnitQty decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    LocationMoveID nvarchar(50) NULL,
    MoveQuantity decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    TotalMoveQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StockException (
    StockExceptionID nvarchar(50) NOT NULL PRIMARY KEY,
    Date datetime NULL,
    Description nvarchar(500) NULL,
    ExceptionNo nvarchar(50) NULL,
    ExceptionType nvarchar(50) NULL,
    FromLocation nvarchar(50) NULL,
    FromStation nvarchar(50) NULL,
    RequestBy nvarchar(50) NULL,
    RequestOn datetime NULL,
    Status nvarchar(50) NULL,
    StatusBy nvarchar(50) NULL,
    StatusOn datetime NULL,
    ToLocation nvarchar(50) NULL,
    ToStation nvarchar(50) NULL,
    UserName nvarchar(200) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StockExceptionItem (
    StockExceptionItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Cost nvarchar(50) NULL,
    GenericID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    ItemUOMID nvarchar(50) NULL,
    Price nvarchar(50) NULL,
    QTY nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    StockExceptionID nvarchar(50) NULL,
    TotalQty decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_MR (
    MRID nvarchar(50) NOT NULL PRIMARY KEY,
    ApprovedBy nvarchar(50) NULL,
    ApprovedRemark nvarchar(500) NULL,
    MRDate datetime NULL,
    MRNo nvarchar(50) NULL,
    MRStatus nvarchar(50) NULL,
    MRType nvarchar(50) NULL,
    RequestByID nvarchar(50) NULL,
    RequestToID nvarchar(50) NULL,
    StationID nvarchar(50) NULL,
    StatusRemark nvarchar(500) NULL,
    SuperApprovedBy nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_MRItem (
    MRItemID nvarchar(50) NOT NULL PRIMARY KEY,
    GenericID nvarchar(50) NULL,
    IssueQty decimal(18,2) NULL,
    ItemID nvarchar(50) NULL,
    MRID nvarchar(50) NULL,
    QTYBeforeApprove decimal(18,2) NULL,
    RemainQty decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    RequestQty decimal(18,2) NULL,
    TotalRemainQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.INV_StockRequest (
    StockRequestID nvarchar(50) NOT NULL PRIMARY KEY,
    DefaultUnit nvarchar(50) NULL,
    IssueQty decimal(18,2) NULL,
    ItemID nvarchar(50) NULL,
    LocationGroup nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    RefDate datetime NULL,
    RefID nvarchar(50) NULL,
    RefNo nvarchar(50) NULL,
    RefType nvarchar(50) NULL,
    RemainQty decimal(18,2) NULL,
    RequestOn datetime NULL,
    RequestQty decimal(18,2) NULL,
    RequestTitle nvarchar(200) NULL,
    StationID nvarchar(50) NULL,
    SubRefID nvarchar(50) NULL,
    SubRefType nvarchar(50) NULL,
    TotalIssueQty decimal(18,2) NULL,
    TotalRemainQty decimal(18,2) NULL,
    TotalRequestQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.INV_StockFlow (
    StockFlowID nvarchar(50) NOT NULL PRIMARY KEY,
    Channel nvarchar(50) NULL,
    FlowBy nvarchar(50) NULL,
    FlowOn datetime NULL,
    FlowQty decimal(18,2) NULL,
    FlowTitle nvarchar(200) NULL,
    FlowType nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    LocationGroup nvarchar(50) NULL,
    LocationID nvarchar(50) NULL,
    OwnerRefID nvarchar(50) NULL,
    OwnerRefType nvarchar(50) NULL,
    RefDate datetime NULL,
    RefID nvarchar(50) NULL,
    RefNo nvarchar(50) NULL,
    RefType nvarchar(50) NULL,
    SubRefID nvarchar(50) NULL,
    SubRefType nvarchar(50) NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL
)
GO
CREATE TABLE dbo.Fin_PO (
    POID nvarchar(50) NOT NULL PRIMARY KEY,
    ApprovedBy nvarchar(50) NULL,
    Balance decimal(18,2) NULL,
    CommercialTax decimal(18,2) NULL,
    CommercialTaxPercent decimal(18,2) NULL,
    CreditDueDate datetime NULL,
    CreditPaidAmount decimal(18,2) NULL,
    Currency nvarchar(50) NULL,
    InternalPONo nvarchar(50) NULL,
    Other1Amount decimal(18,2) NULL,
    Other1Title nvarchar(200) NULL,
    Other2Amount decimal(18,2) NULL,
    Other2Title nvarchar(200) NULL,
    PODate datetime NULL,
    PONo nvarchar(50) NULL,
    PaymentStatus nvarchar(50) NULL,
    Remark nvarchar(500) NULL,
    SalePersonID nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    SupplierID nvarchar(50) NULL,
    TotalCost decimal(18,2) NULL,
    TotalItemCost decimal(18,2) NULL,
    VoucherPayAmount decimal(18,2) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE TABLE dbo.Fin_POItem (
    POItemID nvarchar(50) NOT NULL PRIMARY KEY,
    Balance decimal(18,2) NULL,
    CurrencyExchangeID nvarchar(50) NULL,
    DefaultUnitQty decimal(18,2) NULL,
    DiscountPercentage decimal(18,2) NULL,
    FOCQty decimal(18,2) NULL,
    FinalPrice decimal(18,2) NULL,
    GenericID nvarchar(50) NULL,
    ItemID nvarchar(50) NULL,
    POID nvarchar(50) NULL,
    POQty decimal(18,2) NULL,
    Price decimal(18,2) NULL,
    ReceivedQty decimal(18,2) NULL,
    RemainingQty decimal(18,2) NULL,
    Remark nvarchar(500) NULL,
    TotalCost decimal(18,2) NULL,
    TotalDiscount decimal(18,2) NULL,
    TotalPOQty decimal(18,2) NULL,
    TotalUnitQty decimal(18,2) NULL,
    UnitID nvarchar(50) NULL,
    Active bit NULL,
    CreatedBy nvarchar(50) NULL,
    CreatedOn datetime NULL,
    ModifiedBy nvarchar(50) NULL,
    ModifiedOn datetime NULL,
    LastAction nvarchar(50) NULL
)
GO
CREATE VIEW dbo.INV_StockInView AS
SELECT s.StockInID, s.StockInNo, s.StockInDate, s.StockInStatus, s.InvoiceNo, s.RefNo, s.Remark, s.LocationID, l.LocationName,
       s.StockInSupplierID, sp.SupplierName, s.CountryID, c.CountryName, s.Active
FROM dbo.INV_StockIn s
LEFT JOIN dbo.Mst_Location l ON l.LocationID = s.LocationID
LEFT JOIN dbo.Mst_Supplier sp ON sp.SupplierID = s.StockInSupplierID
LEFT JOIN dbo.Mst_Country c ON c.CountryID = s.CountryID
GO
CREATE VIEW dbo.INV_StockInItemView AS
SELECT si.StockInItemID, si.StockInID, s.StockInNo, si.ItemID, i.ItemName, i.ItemNo, i.IsNeedExpire, si.GenericID, g.GenericName,
       si.UnitID, u.UomLabel, u.UomLabel AS UOMCombineLabels, si.DefaultUnitQty, si.InQty, si.TotalInQty, si.Price, si.TotalCost,
       m.SupplierName, c.CountryName, ce.CurrencyExchangeCode, ce.CurrencyExchangeName, si.Remark, us.UserCode AS CreatedByCode,
       si.Active, si.CreatedOn
FROM dbo.INV_StockInItem si
LEFT JOIN dbo.INV_StockIn s ON s.StockInID = si.StockInID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = si.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = si.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = si.UnitID
LEFT JOIN dbo.Mst_Manufacturer m ON m.SupplierID = si.ManufactureID
LEFT JOIN dbo.Mst_Country c ON c.CountryID = si.CountryID
LEFT JOIN dbo.Mst_CurrencyExchange ce ON ce.CurrencyExchangeID = si.CurrencyExchangeID
LEFT JOIN dbo.SysUser us ON us.UserID = si.CreatedBy
GO
CREATE VIEW dbo.INV_ExpireInView AS
SELECT e.ItemExpireID, e.StockInItemID, si.ItemID AS ItemIDFromSI, e.NewItemID, e.ExpireDate, e.Qty, e.Remark, e.StockflowID,
       us.UserCode AS CreatedByCode, e.Active, e.CreatedOn
FROM dbo.INV_ExpireIn e
LEFT JOIN dbo.INV_StockInItem si ON si.StockInItemID = e.StockInItemID
LEFT JOIN dbo.SysUser us ON us.UserID = e.CreatedBy
GO
CREATE VIEW dbo.INV_ExpireUniqRecordView AS
SELECT DISTINCT e.NewItemID, e.ExpireDate
FROM dbo.INV_ExpireIn e
WHERE e.Active = 1 AND e.NewItemID IS NOT NULL
GO
CREATE VIEW dbo.INV_StoreReceiptView AS
SELECT r.ReceiptID, r.ReceiptNo, r.ReceiptOn, r.ReceiptStatus, r.SRRefType, r.SRRefNo, r.Remark, l.LocationName,
       us.UserName AS ReceiptPersonName, r.Active
FROM dbo.INV_StoreReceipt r
LEFT JOIN dbo.Mst_Location l ON l.LocationID = r.LocationID
LEFT JOIN dbo.SysUser us ON us.UserID = r.ReceiptByID
GO
CREATE VIEW dbo.INV_StoreReceiptItemView AS
SELECT ri.ReceiptItemID, ri.ReceiptID, ri.LocationID, ri.ItemID, i.ItemName, i.ItemNo, ig.itemGroupType, ri.GenericID, g.GenericName,
       u.UomLabel, ri.DefaultUnitQty, ri.RefQty, ri.ReceiptQty, ri.TotalReceiptQty,
       ISNULL(ri.RefQty, 0) - ISNULL(ri.ReceiptQty, 0) AS Balance, ri.Remark, us.UserCode AS CreatedByCode, ri.Active
FROM dbo.INV_StoreReceiptItem ri
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ri.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = ri.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = ri.UnitID
LEFT JOIN dbo.SysUser us ON us.UserID = ri.CreatedBy
GO
CREATE VIEW dbo.INV_StoreIssueView AS
SELECT si.IssueID, si.IssueNo, si.IssueOn, si.IssueStatus, si.Remark, si.MRID, mr.MRNo, st.StationName, l.LocationName,
       us.UserName AS IssuePersonName, si.Active
FROM dbo.INV_StoreIssue si
LEFT JOIN dbo.INV_MR mr ON mr.MRID = si.MRID
LEFT JOIN dbo.EMR_Station st ON st.StationID = si.StationID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = si.LocationID
LEFT JOIN dbo.SysUser us ON us.UserID = si.IssueBy
GO
CREATE VIEW dbo.INV_StoreIssueItemView AS
SELECT it.IssueItemID, it.IssueID, s.IssueNo, s.IssueOn, s.IssueStatus, s.MRID, mr.MRNo, s.StationID, st.StationName, l.LocationName,
       it.RefID, it.ItemID, i.ItemName, i.ItemNo, it.GenericID, g.GenericName, it.UnitID, u.UomLabel, it.DefaultUnitQty,
       mi.RequestQty, mi.RemainQty, it.IssuedQty, it.TotalIssueQty, it.OtherIssue, it.OtherTotalIssueQty, it.RejectQTY, it.ReceiveQTY,
       it.StockInHand, it.StationBalanceQTY, it.IssuedUOM, it.IssueBarcodes, it.IssueRemarks, us.UserCode AS CreatedByCode, it.Active
FROM dbo.INV_StoreIssueItem it
LEFT JOIN dbo.INV_StoreIssue s ON s.IssueID = it.IssueID
LEFT JOIN dbo.INV_MR mr ON mr.MRID = s.MRID
LEFT JOIN dbo.INV_MRItem mi ON mi.MRItemID = it.RefID
LEFT JOIN dbo.EMR_Station st ON st.StationID = s.StationID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = s.LocationID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = it.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = it.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = it.UnitID
LEFT JOIN dbo.SysUser us ON us.UserID = it.CreatedBy
GO
CREATE VIEW dbo.INV_AdjustmentView AS
SELECT a.AdjustmentID, a.AdjustmentNo, ISNULL(a.AdjustmentDate, a.CreatedOn) AS AdjustmentDate, a.Remark, l.LocationName, a.Active
FROM dbo.INV_Adjustment a
LEFT JOIN dbo.Mst_Location l ON l.LocationID = a.LocationID
GO
CREATE VIEW dbo.INV_AdjustmentItemView AS
SELECT ai.AdjustmentItemID, ai.AdjustmentID, a.AdjustmentNo, ISNULL(a.AdjustmentDate, a.CreatedOn) AS AdjustmentDate, a.LocationID,
       ai.ItemID, i.ItemName, i.ItemNo, ig.ItemGroupName, u.UomLabel, ai.SystemQty, ai.ActualQty, ISNULL(ai.AdjustQty, 0) AS AdjustQty,
       ai.Remark, ai.Active
FROM dbo.INV_AdjustmentItem ai
LEFT JOIN dbo.INV_Adjustment a ON a.AdjustmentID = ai.AdjustmentID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ai.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = i.InventUOMID
GO
CREATE VIEW dbo.INV_LocationMoveView AS
SELECT m.LocationMoveID, m.MoveNo, m.MoveDate, m.Status, m.Remark, lf.LocationName AS FromLocationName, lt.LocationName AS ToLocationName,
       us.UserCode AS CreatedByCode, m.Active, m.CreatedOn
FROM dbo.INV_LocationMove m
LEFT JOIN dbo.Mst_Location lf ON lf.LocationID = m.LocationIDFrom
LEFT JOIN dbo.Mst_Location lt ON lt.LocationID = m.LocationIDTo
LEFT JOIN dbo.SysUser us ON us.UserID = m.CreatedBy
GO
CREATE VIEW dbo.INV_LocationMoveItemView AS
SELECT mi.LocationMoveItemID, mi.LocationMoveID, mi.ItemID, i.ItemName, i.ItemNo, mi.GenericID, g.GenericName, mi.UnitID, u.UomLabel,
       mi.DefaultUnitQty, mi.MoveQuantity, mi.TotalMoveQty, mi.Remark, us.UserCode AS CreatedByCode, mi.Active, mi.CreatedOn
FROM dbo.INV_LocationMoveItem mi
LEFT JOIN dbo.EMR_Item i ON i.ItemID = mi.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = mi.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = mi.UnitID
LEFT JOIN dbo.SysUser us ON us.UserID = mi.CreatedBy
GO
CREATE VIEW dbo.INV_StockExceptionView AS
SELECT e.StockExceptionID, e.Date, e.ExceptionType, e.Status, e.RequestOn, e.UserName, ur.UserName AS RequestByName, e.Active
FROM dbo.INV_StockException e
LEFT JOIN dbo.SysUser ur ON ur.UserID = e.RequestBy
GO
CREATE VIEW dbo.INV_StockExceptionItemView AS
SELECT ei.StockExceptionItemID, ei.StockExceptionID, ei.ItemID, i.ItemName, i.ItemNo, ei.GenericID, g.GenericName, ei.ItemUOMID, u.UomLabel,
       ei.QTY, ei.Price, ei.Cost, ei.Active
FROM dbo.INV_StockExceptionItem ei
LEFT JOIN dbo.EMR_Item i ON i.ItemID = ei.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = ei.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = ei.ItemUOMID
GO
CREATE VIEW dbo.INV_MRVIew AS
SELECT mr.MRID, mr.MRNo, mr.MRDate, mr.MRType, mr.MRStatus, mr.StationID, st.StationName, mr.RequestByID, rb.UserName AS RequestByUser,
       mr.RequestToID, rt.UserName AS RequestToUser, mr.ApprovedBy, ab.UserName AS AprrovedByUser, mr.ApprovedRemark,
       mr.SuperApprovedBy, sb.UserName AS SuperApprovedByUser, us.UserCode AS CreatedByCode, mr.Active
FROM dbo.INV_MR mr
LEFT JOIN dbo.EMR_Station st ON st.StationID = mr.StationID
LEFT JOIN dbo.SysUser rb ON rb.UserID = mr.RequestByID
LEFT JOIN dbo.SysUser rt ON rt.UserID = mr.RequestToID
LEFT JOIN dbo.SysUser ab ON ab.UserID = mr.ApprovedBy
LEFT JOIN dbo.SysUser sb ON sb.UserID = mr.SuperApprovedBy
LEFT JOIN dbo.SysUser us ON us.UserID = mr.CreatedBy
GO
CREATE VIEW dbo.INV_MRItemView AS
SELECT mi.MRItemID, mi.MRID, mr.MRNo, mr.MRDate, mr.MRType, mr.StationID, st.StationName, mi.ItemID, i.ItemName, i.ItemNo,
       mi.GenericID, g.GenericName, mi.UnitID, u.UomLabel, mi.RequestQty, mi.QTYBeforeApprove, mi.IssueQty, mi.RemainQty,
       mi.TotalRemainQty, mi.Remark, us.UserCode AS CreatedByCode, mi.Active, mi.CreatedOn
FROM dbo.INV_MRItem mi
LEFT JOIN dbo.INV_MR mr ON mr.MRID = mi.MRID
LEFT JOIN dbo.EMR_Station st ON st.StationID = mr.StationID
LEFT JOIN dbo.EMR_Item i ON i.ItemID = mi.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = mi.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = mi.UnitID
LEFT JOIN dbo.SysUser us ON us.UserID = mi.CreatedBy
GO
CREATE VIEW dbo.Fin_POView AS
SELECT p.POID, p.PONo, ISNULL(p.PODate, p.CreatedOn) AS PODate, p.InternalPONo, p.CreditDueDate, p.SupplierID, sp.SupplierCode, sp.SupplierName,
       p.SalePersonID, p.Status, p.TotalItemCost, p.Other1Title, p.Other1Amount, p.Other2Title, p.Other2Amount, p.Currency, p.TotalCost,
       p.VoucherPayAmount, p.CreditPaidAmount, p.Balance, p.PaymentStatus, p.Remark, p.CommercialTaxPercent, p.CommercialTax,
       (SELECT SUM(pi.TotalPOQty) FROM dbo.Fin_POItem pi WHERE pi.POID = p.POID AND pi.Active = 1) AS TotalPOQty,
       (SELECT SUM(pi.ReceivedQty) FROM dbo.Fin_POItem pi WHERE pi.POID = p.POID AND pi.Active = 1) AS Received,
       (SELECT SUM(pi.RemainingQty) FROM dbo.Fin_POItem pi WHERE pi.POID = p.POID AND pi.Active = 1) AS Remain,
       uc.UserName, uc.UserCode AS CreatedByCode, um.UserCode AS ModifiedByCode, p.Active, p.CreatedOn, p.ModifiedOn
FROM dbo.Fin_PO p
LEFT JOIN dbo.Mst_Supplier sp ON sp.SupplierID = p.SupplierID
LEFT JOIN dbo.SysUser uc ON uc.UserID = p.CreatedBy
LEFT JOIN dbo.SysUser um ON um.UserID = p.ModifiedBy
GO
CREATE VIEW dbo.Fin_POItemView AS
SELECT pi.POItemID, pi.POID, pi.ItemID, i.ItemName, i.ItemNo, pi.GenericID, g.GenericName, pi.UnitID, u.UomLabel, pi.DefaultUnitQty,
       pi.POQty, pi.FOCQty, pi.TotalPOQty, pi.TotalUnitQty, pi.ReceivedQty, pi.RemainingQty, pi.Price, pi.DiscountPercentage,
       pi.TotalDiscount, pi.FinalPrice, pi.TotalCost, pi.Balance, pi.CurrencyExchangeID, ce.CurrencyExchangeCode, ce.CurrencyExchangeName,
       sp.SupplierName, ab.UserName AS ApprovedByName, uc.UserCode AS CreatedByCode, um.UserCode AS ModifiedByCode, pi.Remark,
       pi.Active, pi.CreatedOn, pi.ModifiedOn
FROM dbo.Fin_POItem pi
LEFT JOIN dbo.Fin_PO p ON p.POID = pi.POID
LEFT JOIN dbo.Mst_Supplier sp ON sp.SupplierID = p.SupplierID
LEFT JOIN dbo.SysUser ab ON ab.UserID = p.ApprovedBy
LEFT JOIN dbo.EMR_Item i ON i.ItemID = pi.ItemID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = pi.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = pi.UnitID
LEFT JOIN dbo.Mst_CurrencyExchange ce ON ce.CurrencyExchangeID = pi.CurrencyExchangeID
LEFT JOIN dbo.SysUser uc ON uc.UserID = pi.CreatedBy
LEFT JOIN dbo.SysUser um ON um.UserID = pi.ModifiedBy
GO
CREATE PROCEDURE dbo.INV_Stock_Flow_Summary_By_Item @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50) AS
SELECT f.ItemID, ISNULL(MAX(i.ItemName), '') AS ItemName, ISNULL(MAX(i.ItemGroupID), '') AS ItemGroupID, MAX(ig.ItemGroupName) AS ItemGroupName,
       MAX(i.ShortCode) AS ShortCode, ISNULL(MAX(i.Remark), '') AS Remark, MAX(g.GenericName) AS GenericName,
       CAST(MAX(i.WarningLevelQuantity) AS int) AS WarningLevelQuantity,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS inqty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS In_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS outQty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS Out_Label,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing_label
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
WHERE CAST(f.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)
GROUP BY f.ItemID
GO
CREATE PROCEDURE dbo.INV_Stock_Flow_Summary @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50), @regionid nvarchar(50), @stationid nvarchar(50), @townshipid nvarchar(50) AS
SELECT f.ItemID, ISNULL(MAX(i.ItemName), '') AS ItemName, ISNULL(MAX(i.ItemGroupID), '') AS ItemGroupID, MAX(ig.ItemGroupName) AS ItemGroupName,
       MAX(i.ShortCode) AS ShortCode, ISNULL(MAX(i.Remark), '') AS Remark, MAX(g.GenericName) AS GenericName,
       CAST(MAX(i.WarningLevelQuantity) AS int) AS WarningLevelQuantity,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS inqty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS In_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS outQty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS Out_Label,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing_label
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
WHERE CAST(f.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)
  AND (ISNULL(@stationid, '') = '' AND ISNULL(@regionid, '') = '' AND ISNULL(@townshipid, '') = ''
       OR EXISTS (SELECT 1 FROM dbo.EMR_StationLocation sl JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
                  WHERE sl.LocationID = f.LocationID AND sl.Active = 1
                    AND (ISNULL(@stationid, '') = '' OR s.StationID = @stationid)
                    AND (ISNULL(@regionid, '') = '' OR s.CountryID = @regionid)
                    AND (ISNULL(@townshipid, '') = '' OR s.TownshipID = @townshipid)))
GROUP BY f.ItemID
GO
CREATE PROCEDURE dbo.INV_Stock_Flow_SummaryForFFS @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50), @regionid nvarchar(50), @stationid nvarchar(50), @townshipid nvarchar(50) AS
SELECT f.ItemID, ISNULL(MAX(i.ItemName), '') AS ItemName, MAX(i.ItemGroupID) AS ItemGroupID, MAX(ig.ItemGroupName) AS ItemGroupName,
       MAX(i.ShortCode) AS ShortCode, MAX(i.Remark) AS Remark, MAX(g.GenericName) AS GenericName,
       CAST(MAX(i.WarningLevelQuantity) AS int) AS WarningLevelQuantity,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening,
       SUM(CASE WHEN CAST(f.RefDate AS date) < @fromdate THEN CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END ELSE 0 END) AS Opening_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS inqty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'In' THEN f.FlowQty ELSE 0 END) AS In_Label,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS outQty,
       SUM(CASE WHEN CAST(f.RefDate AS date) >= @fromdate AND f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END) AS Out_Label,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Closing_label
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
WHERE CAST(f.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)
  AND (ISNULL(@stationid, '') = '' AND ISNULL(@regionid, '') = '' AND ISNULL(@townshipid, '') = ''
       OR EXISTS (SELECT 1 FROM dbo.EMR_StationLocation sl JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
                  WHERE sl.LocationID = f.LocationID AND sl.Active = 1
                    AND (ISNULL(@stationid, '') = '' OR s.StationID = @stationid)
                    AND (ISNULL(@regionid, '') = '' OR s.CountryID = @regionid)
                    AND (ISNULL(@townshipid, '') = '' OR s.TownshipID = @townshipid)))
GROUP BY f.ItemID
GO
CREATE PROCEDURE dbo.INV_Stock_Flow_Detail_By_Item @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50), @regionid nvarchar(50), @stationid nvarchar(50), @townshipid nvarchar(50) AS
SELECT CAST(f.RefDate AS date) AS RefDate, f.RefID, f.RefType, ISNULL(f.RefNo, '') AS RefNo, ISNULL(f.SubRefType, '') AS SubRefType, ISNULL(f.SubRefID, '') AS SubRefID,
       f.FlowType, f.ItemID AS itemid, f.FlowTitle,
       CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE 0 END AS InQty, CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE 0 END AS In_Label,
       CASE WHEN f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END AS OutQty, CASE WHEN f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END AS Out_Label,
       f.ItemID AS ItemID1, ISNULL(i.ItemName, '') AS ItemName, ISNULL(i.ItemGroupID, '') AS ItemGroupID, ig.ItemGroupName, ISNULL(i.Remark, '') AS Remark,
       g.GenericName, i.ShortCode,
       CAST((SELECT SUM(CASE WHEN b.FlowType = 'In' THEN b.FlowQty ELSE -b.FlowQty END) FROM dbo.INV_StockFlow b
             WHERE b.ItemID = f.ItemID AND b.LocationID = f.LocationID
               AND (b.RefDate < f.RefDate OR b.RefDate = f.RefDate AND b.FlowOn <= f.FlowOn)) AS int) AS balance,
       f.LocationID, l.LocationCode, l.LocationName
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = f.LocationID
WHERE CAST(f.RefDate AS date) >= @fromdate AND CAST(f.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)
  AND (ISNULL(@stationid, '') = '' AND ISNULL(@regionid, '') = '' AND ISNULL(@townshipid, '') = ''
       OR EXISTS (SELECT 1 FROM dbo.EMR_StationLocation sl JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
                  WHERE sl.LocationID = f.LocationID AND sl.Active = 1
                    AND (ISNULL(@stationid, '') = '' OR s.StationID = @stationid)
                    AND (ISNULL(@regionid, '') = '' OR s.CountryID = @regionid)
                    AND (ISNULL(@townshipid, '') = '' OR s.TownshipID = @townshipid)))
ORDER BY f.RefDate, f.FlowOn
GO
CREATE PROCEDURE dbo.INV_Stock_Flow_Detail_By_Item_ForFFS @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50), @regionid nvarchar(50), @stationid nvarchar(50), @townshipid nvarchar(50) AS
SELECT CAST(f.RefDate AS date) AS RefDate, f.RefID, f.RefType, ISNULL(f.RefNo, '') AS RefNo, ISNULL(f.SubRefType, '') AS SubRefType, ISNULL(f.SubRefID, '') AS SubRefID,
       f.FlowType, f.ItemID AS itemid, f.FlowTitle,
       CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE 0 END AS InQty, CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE 0 END AS In_Label,
       CASE WHEN f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END AS OutQty, CASE WHEN f.FlowType = 'Out' THEN f.FlowQty ELSE 0 END AS Out_Label,
       f.ItemID AS ItemID1, ISNULL(i.ItemName, '') AS ItemName, i.ItemGroupID, ig.ItemGroupName, i.Remark, g.GenericName, i.ShortCode,
       CAST((SELECT SUM(CASE WHEN b.FlowType = 'In' THEN b.FlowQty ELSE -b.FlowQty END) FROM dbo.INV_StockFlow b
             WHERE b.ItemID = f.ItemID AND b.LocationID = f.LocationID
               AND (b.RefDate < f.RefDate OR b.RefDate = f.RefDate AND b.FlowOn <= f.FlowOn)) AS int) AS balance,
       f.LocationID, l.LocationCode, l.LocationName
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
LEFT JOIN dbo.Mst_Location l ON l.LocationID = f.LocationID
WHERE CAST(f.RefDate AS date) >= @fromdate AND CAST(f.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)
  AND (ISNULL(@stationid, '') = '' AND ISNULL(@regionid, '') = '' AND ISNULL(@townshipid, '') = ''
       OR EXISTS (SELECT 1 FROM dbo.EMR_StationLocation sl JOIN dbo.EMR_Station s ON s.StationID = sl.StationID
                  WHERE sl.LocationID = f.LocationID AND sl.Active = 1
                    AND (ISNULL(@stationid, '') = '' OR s.StationID = @stationid)
                    AND (ISNULL(@regionid, '') = '' OR s.CountryID = @regionid)
                    AND (ISNULL(@townshipid, '') = '' OR s.TownshipID = @townshipid)))
ORDER BY f.RefDate, f.FlowOn
GO
CREATE PROCEDURE dbo.INV_Stock_BalanceCheck @fromdate date, @itemid nvarchar(50), @locationid nvarchar(50) AS
SELECT f.ItemID, ISNULL(MAX(i.ItemName), '') AS ItemName, MAX(i.ItemGroupID) AS ItemGroupID, MAX(ig.ItemGroupName) AS ItemGroupName,
       MAX(i.ShortCode) AS ShortCode, MAX(i.Remark) AS Remark, MAX(g.GenericName) AS GenericName,
       CAST(MAX(i.WarningLevelQuantity) AS int) AS WarningLevelQuantity,
       SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) AS Opening
FROM dbo.INV_StockFlow f
LEFT JOIN dbo.EMR_Item i ON i.ItemID = f.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
WHERE CAST(f.RefDate AS date) <= @fromdate
  AND (ISNULL(@itemid, '') = '' OR f.ItemID = @itemid)
  AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
GROUP BY f.ItemID
GO
CREATE PROCEDURE dbo.INV_Stock_Request_Summary_By_Item @fromdate date, @toDate date, @itemid nvarchar(50), @stationId nvarchar(50), @locationid nvarchar(50), @locationgroup nvarchar(50) AS
SELECT r.ItemID, ISNULL(MAX(i.ItemName), '') AS ItemName, MAX(i.ItemGroupID) AS ItemGroupID, MAX(ig.ItemGroupName) AS ItemGroupName,
       MAX(g.GenericName) AS GenericName, MAX(i.ShortCode) AS ShortCode,
       SUM(r.RequestQty) AS TotalRequest, SUM(r.TotalRequestQty) AS TotalRequestQty, SUM(r.RemainQty) AS RemainQty, SUM(r.TotalRemainQty) AS Remain,
       ISNULL((SELECT SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) FROM dbo.INV_StockFlow f
               WHERE f.ItemID = r.ItemID AND CAST(f.RefDate AS date) <= @toDate
                 AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
                 AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)), 0) AS Closing,
       ISNULL((SELECT SUM(CASE WHEN f.FlowType = 'In' THEN f.FlowQty ELSE -f.FlowQty END) FROM dbo.INV_StockFlow f
               WHERE f.ItemID = r.ItemID AND CAST(f.RefDate AS date) <= @toDate
                 AND (ISNULL(@locationid, '') = '' OR f.LocationID = @locationid)
                 AND (ISNULL(@locationgroup, '') = '' OR f.LocationGroup = @locationgroup)), 0) - SUM(r.TotalRemainQty) AS EstimateRemain
FROM dbo.INV_StockRequest r
LEFT JOIN dbo.EMR_Item i ON i.ItemID = r.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
WHERE CAST(r.RefDate AS date) >= @fromdate AND CAST(r.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR r.ItemID = @itemid)
  AND (ISNULL(@stationId, '') = '' OR r.StationID = @stationId)
  AND (ISNULL(@locationid, '') = '' OR r.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR r.LocationGroup = @locationgroup)
GROUP BY r.ItemID
GO
CREATE PROCEDURE dbo.INV_Stock_Request_Detail_By_Item @fromdate date, @toDate date, @itemid nvarchar(50), @locationid nvarchar(50), @stationid nvarchar(50), @locationgroup nvarchar(50) AS
SELECT CAST(r.RefDate AS date) AS RefDate, r.RefID, r.RefType, ISNULL(r.RefNo, '') AS RefNo, ISNULL(r.SubRefType, '') AS SubRefType, ISNULL(r.SubRefID, '') AS SubRefID,
       r.ItemID AS itemid, ISNULL(r.RequestTitle, '') AS RequestTitle,
       CONVERT(nvarchar(30), r.RequestQty) + ' ' + ISNULL(u.UomLabel, '') AS RequestQty,
       CONVERT(nvarchar(30), r.IssueQty) + ' ' + ISNULL(u.UomLabel, '') AS IssueQty,
       CONVERT(nvarchar(30), r.RemainQty) + ' ' + ISNULL(u.UomLabel, '') AS RemainQty,
       r.ItemID AS ItemID1, ISNULL(i.ItemName, '') AS ItemName, i.ItemNo, ISNULL(i.ItemGroupID, '') AS ItemGroupID, ig.ItemGroupName,
       ISNULL(i.Remark, '') AS Remark, g.GenericName, i.ShortCode, r.StationID, st.StationName
FROM dbo.INV_StockRequest r
LEFT JOIN dbo.EMR_Item i ON i.ItemID = r.ItemID
LEFT JOIN dbo.Mst_ItemGroup ig ON ig.ItemGroupID = i.ItemGroupID
LEFT JOIN dbo.EMR_Generic g ON g.GenericID = i.GenericID
LEFT JOIN dbo.EMR_ItemUOM u ON u.ItemUOMID = r.UnitID
LEFT JOIN dbo.EMR_Station st ON st.StationID = r.StationID
WHERE CAST(r.RefDate AS date) >= @fromdate AND CAST(r.RefDate AS date) <= @toDate
  AND (ISNULL(@itemid, '') = '' OR r.ItemID = @itemid)
  AND (ISNULL(@stationid, '') = '' OR r.StationID = @stationid)
  AND (ISNULL(@locationid, '') = '' OR r.LocationID = @locationid)
  AND (ISNULL(@locationgroup, '') = '' OR r.LocationGroup = @locationgroup)
ORDER BY r.RefDate
GO
CREATE PROCEDURE dbo.INV_Noti AS
SELECT 'Expire Soon' AS Type, (SELECT COUNT(*) FROM dbo.INV_ExpireUniqRecordView e WHERE e.ExpireDate >= GETDATE() AND e.ExpireDate <= DATEADD(month, 3, GETDATE())) AS Noti
UNION ALL
SELECT 'New MR' AS Type, (SELECT COUNT(*) FROM dbo.INV_MR m WHERE m.Active = 1 AND m.MRStatus = 'New') AS Noti
GO
